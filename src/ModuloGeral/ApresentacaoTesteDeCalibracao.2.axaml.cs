using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, IdentidadeTipoControlador, Void> 
{
    /// <summary>
    /// The form is bound to the calibration-test model for the selected controller type.
    /// </summary>
    public ApresentacaoTesteDeCalibracao()
    {
        // InitializeComponent must run first so the controls loaded from the XAML exist before the
        // translator is set up over them.
        this.InitializeComponent();
        this.InicializarTradutor();
    }

    
}
