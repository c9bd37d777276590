/*
 * Code-behind for a view that edits an incremental-flow controller configuration held by its
 * presentation model. The constructor builds the controls declared in markup, then gives the model
 * the commands that open the save, no-communication and restore popups. Three tap handlers each
 * invert one boolean on the model's configuration object.
 */
using Avalonia.Input;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoConfiguracaoControladorFluxoIncremental : UserControl<ModeloApresentacaoConfiguracaoControladorFluxoIncremental, IdentidadeTipoControlador, Void>
{

    public ApresentacaoConfiguracaoControladorFluxoIncremental()
    {
        // This must run before the next lines, because it creates the popup fields whose
        // OpenDialogCommand is read there.
        InitializeComponent();

        ModeloApresentacao.ShowPopupSalvar = PopUpCalibracao.OpenDialogCommand;
        ModeloApresentacao.ShowPopupSemComunicacao = PopUpSemComunicacao.OpenDialogCommand;
        ModeloApresentacao.ShowPopupRestaurar = PopUpRestaurar.OpenDialogCommand;
    }

    /// <summary>
    /// Each tap inverts EnableLpf1, so false becomes true and true becomes false; the sender and
    /// event arguments are not read.
    /// </summary>
    private void VCheckBoxPidFiltro_Tapped(object sender, TappedEventArgs e)
    {
        if (!(ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.EnableLpf1))
        {
            ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.EnableLpf1 = true;
        }
        else
        {
            ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.EnableLpf1 = false;
        }
    }

    /// <summary>
    /// Same toggle as above, applied to EnableLpf2.
    /// </summary>
    private void VCheckBoxVcomFiltro_Tapped(object sender, TappedEventArgs e)
    {
        if (!(ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.EnableLpf2))
        {
            ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.EnableLpf2 = true;
        }
        else
        {
            ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.EnableLpf2 = false;
        }
    }
    /// <summary>
    /// Same toggle, applied to AddaEnable.
    /// </summary>
    private void VCheckBoxFluxoIncrementalAutomatico_Tapped(object sender, TappedEventArgs e)
    {
        if (!(ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.AddaEnable))
        {
            ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.AddaEnable = true;
        }
        else
        {
            ModeloApresentacao.ConfiguracaoControladorFluxoIncremental.AddaEnable = false;
        }
    }

}
