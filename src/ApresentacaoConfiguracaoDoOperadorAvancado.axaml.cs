/*
 * Code-behind for a user control bound to ModeloApresentacaoConfiguracaoDoOperadorAvancado, which
 * hands the model a way to open the salvarPopUp dialog and, when that popup's close handler fires,
 * runs the model's ComandoVoltar.
 */
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.CheckBoxes;
using Solribex.Apresentacao.Avalonia.Layout;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao.Utils;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;


namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao;

public partial class ApresentacaoConfiguracaoDoOperadorAvancado
    : UserControl<ModeloApresentacaoConfiguracaoDoOperadorAvancado, OperadorAvancado, OperadorAvancado>
{
    public ApresentacaoConfiguracaoDoOperadorAvancado()
    {
        InitializeComponent();
        // InitializeComponent must run first, since salvarPopUp is set while the markup loads;
        // this lets the model open the dialog through a command instead of touching the view.
        ModeloApresentacao.ShowPopupSalvar = salvarPopUp.OpenDialogCommand;
    }

    private void PopupSalvarFechar_OnClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        // The null-conditional call does nothing when ComandoVoltar is unset; otherwise the
        // command runs with a null parameter.
        ModeloApresentacao.ComandoVoltar?.Execute(null);
    }
}
