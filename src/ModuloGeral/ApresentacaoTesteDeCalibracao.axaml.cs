/*
 * Screen code for a calibration test: it hands the dialogs' open commands to the presentation
 * model and turns taps into model commands. Tapping start enables the stop button and runs the
 * start-collection command. When the progress bar stops after a started test, the code marks the
 * test completed, runs the stop command and enables saving. Saving the new pulses turns the save
 * button off again.
 */
using System;
using Avalonia.Controls.Templates;
using Avalonia.Input;
using Avalonia.Interactivity;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral
{
    public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, IdentidadeTipoControlador>
    {
        public ApresentacaoTesteDeCalibracao() : base()
        {
            InitializeComponent();
            this.InicializarTradutor();
            // The template is a factory, so the dialog's content is built by
            // CriarConteudoNaoSalvouPopUp each time the template is applied.
            NaoSalvouPopUp.DialogContentTemplate = new FuncDataTemplate<object>((_, _) => CriarConteudoNaoSalvouPopUp());
            // This must follow InitializeComponent, because the popups it reads are created there;
            // afterwards the model can open these dialogs by executing the commands.
            ModeloApresentacao.ShowPopupIniciarColeta = IniciarTestePopup.OpenDialogCommand;
            ModeloApresentacao.ShowPopupNaoSalvou = NaoSalvouPopUp.OpenDialogCommand;
            ModeloApresentacao.ShowPopupValorDiferente = ValorDiferentePopUp.OpenDialogCommand;
            ModeloApresentacao.ShowPopupZeroNegativo = ValorNegativoOuNuloPopUp.OpenDialogCommand;
        }

        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);
            // Both flags are reset on every load, so a test started or finished on an earlier
            // visit does not enable saving here.
            ModeloApresentacao.TesteInicializado = false;
            ModeloApresentacao.TestCompleted = false;
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);
        }
        private void IniciarTest_OnTapped(object sender, TappedEventArgs e)
        {
            BotaoPararTest.IsEnabled = true;
            ModeloApresentacao.ComandoIniciarColetaTest.Execute(null);
        }


        private void OnProgressBarStopped(object sender, EventArgs e)
        {
            BotaoPararTest.IsEnabled = false;

            // If the bar stops while TesteInicializado is false, only the stop button is disabled,
            // and no completion, stop command or save follows.
            if (ModeloApresentacao.TesteInicializado)
            {
                ModeloApresentacao.TestCompleted = true;
                ModeloApresentacao.ComandoPararTest.Execute(null);
                
                BotaoSalvarTest.IsEnabled = true;
            }
        }

        private void VButton_Tapped(object sender, TappedEventArgs e)
        {
            ModeloApresentacao.ComandoSalvarNewPulsos.Execute(null);
            // Save stays off until another started test finishes, so one result is not saved
            // twice.
            BotaoSalvarTest.IsEnabled = false;
        }

        private void TappedSalvar(object sender, TappedEventArgs e)
            => ModeloApresentacao.ComandoSalvar.Execute(null);
        
        private void PopUpOpcaoNao(object sender, TappedEventArgs e)
            => ModeloApresentacao.ComandoVoltar.Execute(null);

        private void Label_ActualThemeVariantChanged(object sender, EventArgs e)
        {
        }

        private void Label_ActualThemeVariantChanged_1(object sender, EventArgs e)
        {
        }

        private void VButton_ActualThemeVariantChanged(object sender, EventArgs e)
        {
        }

        private void Label_ActualThemeVariantChanged_2(object sender, EventArgs e)
        {
        }
    }
}
