using Solribex.Apresentacao.Avalonia.Preview;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral
{
    using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
    using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

    public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, IdentidadeTipoControlador>
    {
    }
}
