using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.MarkupExtensions;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;
namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;
public partial class ApresentacaoSimularVelocidade {
    /// <summary>
    /// Runs CarregarRecursosSubstituto instead when one is set; then none of the resources below
    /// are added here.
    /// </summary>
    private static void CarregarRecursos(ApresentacaoSimularVelocidade controle)
    {
        if (CarregarRecursosSubstituto != null)
        {
            CarregarRecursosSubstituto(controle);
            return;
        }
        CarregarRecursos(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(null), controle);
    }
    private static Action<ApresentacaoSimularVelocidade>? CarregarRecursosSubstituto;
    /// <summary>
    /// The two templates run later, each time they are applied, and every run builds a new control.
    /// They share the one ProvedorRaiz, so the converters added above are in Resources by then.
    /// </summary>
    private static void CarregarRecursos(IServiceProvider prov, ApresentacaoSimularVelocidade controle)
    {
        var raiz = new ProvedorRaiz(prov, controle);
        controle.Resources["ConvertFloatToString"] = Recursos.CriarConvertFloatToString(raiz);
        controle.Resources["ConvertFloatToColor"] = Recursos.CriarConvertFloatToColor(raiz);
        controle.Resources["RowSplitConverter"] = Recursos.CriarRowSplitConverter(raiz);
        controle.Resources["MarginSplitConverter"] = Recursos.CriarMarginSplitConverter(raiz);
        controle.Resources["LeftArrowIcon"] = Recursos.CriarLeftArrowIcon(raiz);
        controle.Resources["PainelSecoes"] = new FuncTemplate<Panel?>(() => (Panel)Recursos.CriarPainelSecoes(raiz));
        controle.Resources["TemplateSecao"] = new FuncDataTemplate<object>((_, _) => (Control)Recursos.CriarTemplateSecao(raiz));
    }
    /// <summary>
    /// Answers IRootObjectProvider itself so that ObterRaiz finds this control. Every other service
    /// request goes to the parent provider.
    /// </summary>
    private sealed class ProvedorRaiz(IServiceProvider pai, object raiz) : IServiceProvider, IRootObjectProvider
    {
        public object RootObject => raiz;
        public object IntermediateRootObject => raiz;
        public object? GetService(Type tipo) => tipo == typeof(IRootObjectProvider) ? this : pai.GetService(tipo);
    }
    private class Recursos {
        public static object CriarConvertFloatToString(System.IServiceProvider prov)
        {
            return new ConvertFloatToString();
        }
        /// <summary>
        /// Gives null when the provider is null, has no IRootObjectProvider, or its root is not an
        /// ApresentacaoSimularVelocidade.
        /// </summary>
        private static ApresentacaoSimularVelocidade ObterRaiz(System.IServiceProvider prov)
        {
            var servico =
                prov?.GetService(typeof(IRootObjectProvider)) as IRootObjectProvider;
            return servico?.RootObject as ApresentacaoSimularVelocidade;
        }
        public static object CriarConvertFloatToColor(System.IServiceProvider prov)
        {
            return new ConvertFloatToColor();
        }
        public static object CriarRowSplitConverter(System.IServiceProvider prov)
        {
            return new RowSplitConverter();
        }
        public static object CriarMarginSplitConverter(System.IServiceProvider prov)
        {
            return new MarginSplitConverter();
        }
        public static object CriarLeftArrowIcon(System.IServiceProvider prov)
        {
            return
                global::Avalonia.Media.StreamGeometry.Parse("\n            M42 15.1875V21.1875C42 22.875 40.5938 24.1875 39 24.1875H21V33.1875C21 34.4062 20.25 35.5312 19.125 36C18 36.4688 16.6875 36.1875 15.8438 35.3438L0.84375 20.3438C0.28125 19.7812 0 19.0312 0 18.1875C0 17.4375 0.28125 16.6875 0.84375 16.125L15.8438 1.125C16.6875 0.28125 18 0 19.125 0.46875C20.25 0.9375 21 2.0625 21 3.1875V12.1875H39C40.5938 12.1875 42 13.5938 42 15.1875Z\n        ");
        }
        public static object CriarPainelSecoes(System.IServiceProvider prov)
        {
            var raiz = ObterRaiz(prov);
            var grade = new UniformGrid();
            grade.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
            // Rows follow the count of StatusDasSessoes through RowSplitConverter. With no root,
            // Converter is null and the count is used as it stands.
            var linhas = new Binding("StatusDasSessoes.Count")
            {
                Converter = raiz?.FindResource("RowSplitConverter") as IValueConverter
            };
            grade.Bind(UniformGrid.RowsProperty, linhas);
            return grade;
        }
        public static object CriarTemplateSecao(System.IServiceProvider prov)
        {
            // The root must be found here: unlike the panel, this template uses raiz without a
            // null check for the tap handler and the theme.
            var raiz = ObterRaiz(prov);
            var rotulo = new Label();
            rotulo.Width = 82;
            rotulo.Height = 70;
            rotulo.Margin = new Thickness(10, 10, 10, 10);
            rotulo.Padding = new Thickness(0, 0, 0, 0);
            rotulo.BindClass("danger", new ConditionBindingExtension("!Status").ProvideValue(prov), null);
            rotulo.BindClass("success", new ConditionBindingExtension("Status").ProvideValue(prov), null);
            rotulo.Bind(ContentControl.ContentProperty, new Binding("Nome"));
            rotulo.FontSize = 48;
            // Each label's tap goes to the root control's NumeroSecoes_OnTapped.
            rotulo.AddHandler(InputElement.TappedEvent, raiz.NumeroSecoes_OnTapped);
            rotulo.Theme = raiz.FindResource("StatusTheme") as ControlTheme;
            return rotulo;
        }
    }
}
