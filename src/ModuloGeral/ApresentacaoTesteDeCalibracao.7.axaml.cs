using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, IdentidadeTipoControlador>
{ }
