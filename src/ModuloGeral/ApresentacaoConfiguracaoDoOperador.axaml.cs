/*
 * Code-behind for the operator configuration view: it wires the view's popups to its presentation
 * model and routes taps to the model's commands. The constructor hands the model the commands that
 * open the save and no-communication popups, so the model can show them itself. Leaving first
 * checks for unsaved advanced changes.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Interactivity;
using Avalonia.Input;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoConfiguracaoDoOperador : UserControl<ModeloApresentacaoConfiguracaoDoOperador,
    IdentidadeTipoControlador, Void>
{
    public ApresentacaoConfiguracaoDoOperador()
    {
        InitializeComponent();
        // These assignments must follow InitializeComponent, since the named popup fields are only
        // set once the markup is loaded.
        ModeloApresentacao.ShowPopupConfigSalvar = salvarPopUp.OpenDialogCommand;
        ModeloApresentacao.ShowPopupSemComunicacao = PopUpSemComunicacao.OpenDialogCommand;
    }

    /// <summary>
    /// Closing either popup also runs ComandoVoltar, leaving the view.
    /// </summary>
    private void PopupSalvarFechar_OnClick(object? sender, RoutedEventArgs e)
        => ModeloApresentacao.ComandoVoltar.Execute(null);

    private void PopupRestaurarFechar_OnClick(object? sender, RoutedEventArgs e)
        => ModeloApresentacao.ComandoVoltar.Execute(null);

    /// <summary>
    /// When ConfiguracaoAvancadaAlterada is true, leaving waits on the unsaved-changes popup;
    /// otherwise ComandoVoltar runs at once.
    /// </summary>
    private void VButton_Tapped(object? sender, TappedEventArgs e)
    {
        if (ModeloApresentacao.ConfiguracaoAvancadaAlterada)
            NaoSalvouPopUp.OpenDialogCommand.Execute(null);
        else
            ModeloApresentacao.ComandoVoltar.Execute(null);
    }

    /// <summary>
    /// Answering no in that popup leaves through ComandoVoltar without running ComandoSalvar.
    /// </summary>
    private void PopUpOpcaoNao(object? sender, TappedEventArgs e)
    {
        ModeloApresentacao.ComandoVoltar.Execute(null);
    }

    private void TappedSalvar(object? sender, TappedEventArgs e)
    {
        ModeloApresentacao.ComandoSalvar.Execute(null);
    }
}
