using System.ComponentModel;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.CheckBoxes;
using Solribex.Apresentacao.Avalonia.Layout;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoConfiguracaoControladorFluxoIncremental
 : UserControl<ModeloApresentacaoConfiguracaoControladorFluxoIncremental, IdentidadeTipoControlador, Void>, INotifyPropertyChanged
{
    /// <summary>
    /// These are assigned in InitializeComponent and are null until then.
    /// </summary>
    private DialogHost PopUpCalibracao = null!;
    private DialogHost PopUpSemComunicacao = null!;
    private DialogHost PopUpRestaurar = null!;

    /// <summary>
    /// Builds the page in code: the settings content from CriarTemplateDados, the footer and the
    /// three dialog hosts, registered by name so the pop-ups' "#Name" bindings find them.
    /// </summary>
    private void InitializeComponent()
    {
        var nomes = new NameScope();
        var templateSalvas = (IDataTemplate)AvaloniaXamlLoader.Load(new Uri(
            "avares://Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao/ModuloGeral/ApresentacaoConfiguracaoControladorFluxoIncremental.PopUpSalvar.axaml"));
        PopUpCalibracao = CriarPopUp(nomes, "PopUpCalibracao", templateSalvas);
        PopUpSemComunicacao = CriarPopUp(nomes, "PopUpSemComunicacao", new FuncDataTemplate<object>((_, _) => CriarConteudoPopUpSemComunicacao()));
        PopUpRestaurar = CriarPopUp(nomes, "PopUpRestaurar", new FuncDataTemplate<object>((_, _) =>
        {
            // Sim restores through ComandoRestaurar and Não through the host's own close command;
            // either way the pop-up closes, once the button's command has run.
            var conteudo = CriarConteudoPopUpRestaurar();
            conteudo.AddHandler(Button.ClickEvent, (_, _) => Dispatcher.UIThread.Post(() => PopUpRestaurar.CloseDialogCommand.Execute(null)));
            return conteudo;
        }));

        var rodape = new Panel { Margin = new Thickness(48, 0, 48, 48) };
        rodape.Children.Add(CriarBotaoRodape(PulvRecurso.Voltar, "ComandoVoltar", HorizontalAlignment.Left));
        var direita = new StackPanel { HorizontalAlignment = HorizontalAlignment.Right, Orientation = Orientation.Horizontal, Spacing = 48 };
        direita.Children.Add(CriarBotaoRodape("Restaurar", "ShowPopupRestaurar", HorizontalAlignment.Left));
        direita.Children.Add(CriarBotaoRodape(PulvRecurso.Salvar, "ComandoSalvar", HorizontalAlignment.Left));
        rodape.Children.Add(direita);

        var pagina = new Panel();
        pagina.Children.Add(new SolribexLayout
        {
            Title = "Controlador de fluxo incremental",
            Content = new ContentControl { Content = ModeloApresentacao, ContentTemplate = CriarTemplateDados() },
            FooterContent = rodape
        });
        pagina.Children.Add(PopUpCalibracao);
        pagina.Children.Add(PopUpSemComunicacao);
        pagina.Children.Add(PopUpRestaurar);
        Content = pagina;

        NameScope.SetNameScope(this, nomes);
        nomes.Complete();
    }

    /// <summary>
    /// Creates a dialog host and registers it under its name, so bindings written as "#Name"
    /// resolve once the scope is completed.
    /// </summary>
    private static DialogHost CriarPopUp(NameScope nomes, string nome, IDataTemplate template)
    {
        // The background is transparent, and ZIndex 1 keeps the host above the page content.
        var popUp = new DialogHost { Name = nome, Background = new ImmutableSolidColorBrush(0x00FFFFFF), DialogContentTemplate = template, ZIndex = 1 };
        nomes.Register(nome, popUp);
        return popUp;
    }

    private static VButton CriarBotaoRodape(string texto, string comando, HorizontalAlignment alinhamento)
    {
        var botao = new VButton
        {
            Width = 172,
            Height = 70,
            HorizontalAlignment = alinhamento,
            VerticalAlignment = VerticalAlignment.Bottom,
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VNormalBorderBrush = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF9DFDFF),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
            VText = texto,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center
        };
        // The path resolves against the button's data context, so the name must match a command
        // property exactly.
        botao.Bind(Button.CommandProperty, new Binding(comando));
        return botao;
    }

    /// <summary>
    /// The settings content: one check box per flag, each showing the flag its Tapped handler
    /// flips.
    /// </summary>
    private Control CriarConteudoTemplateDados()
    {
        // The boxes appear in the order they are added.
        var painel = new StackPanel { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Spacing = 40 };
        painel.Children.Add(CriarCheckBox("Filtro PID", "EnableLpf1", VCheckBoxPidFiltro_Tapped));
        painel.Children.Add(CriarCheckBox("Filtro VCOM", "EnableLpf2", VCheckBoxVcomFiltro_Tapped));
        painel.Children.Add(CriarCheckBox("Fluxo incremental automático", "AddaEnable", VCheckBoxFluxoIncrementalAutomatico_Tapped));
        return painel;
    }

    /// <summary>
    /// bandeira must name a property of ConfiguracaoControladorFluxoIncremental, because it is
    /// joined into the binding path.
    /// </summary>
    private static VCheckBoxWithText CriarCheckBox(string texto, string bandeira, EventHandler<Avalonia.Input.TappedEventArgs> tocado)
    {
        var caixa = new VCheckBoxWithText
        {
            VCheckBoxHeight = 54,
            VCheckBoxWidth = 54,
            VCheckBoxMargin = new Thickness(0, 0, 16, 0),
            VCheckedCheckBoxBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
            VCheckedCheckBoxBorderBrush = new ImmutableSolidColorBrush(0xFF43B6DB),
            VCheckedCheckIconForeground = new ImmutableSolidColorBrush(0xFF000000),
            VMainText = texto,
            VMainTextFontSize = 34,
            VMainTextForeground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            VUncheckedCheckBoxBackground = new ImmutableSolidColorBrush(0x00FFFFFF),
            VUncheckedCheckBoxBorderBrush = new ImmutableSolidColorBrush(0xFF5DE4FF),
            VUncheckedCheckBoxBorderThickness = new Thickness(3)
        };
        // Dynamic resources let the icon and the theme follow resource changes at run time.
        caixa.Bind(VCheckBoxWithText.VCheckBoxIconProperty, new Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("IconCheck"));
        caixa.Bind(VCheckBoxWithText.VCheckBoxThemeProperty, new Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("VCheckBox"));
        // One way: the Tapped handler alone changes the flag, and the box shows it.
        caixa.Bind(VCheckBoxWithText.VIsCheckedProperty, new Binding("ConfiguracaoControladorFluxoIncremental." + bandeira) { Mode = BindingMode.OneWay });
        caixa.Tapped += tocado;
        // A quick second tap comes as DoubleTapped: it flips the flag too. The box does not toggle
        // itself (it never sees the press), so it shows only what the handlers set.
        caixa.DoubleTapped += tocado;
        // The press is handled on the tunnel pass, so the box itself never acts on it. Only the
        // Tapped and DoubleTapped handlers change the flag.
        caixa.AddHandler(Avalonia.Input.InputElement.PointerPressedEvent, (_, e) => e.Handled = true, Avalonia.Interactivity.RoutingStrategies.Tunnel);
        return caixa;
    }
}
