/*
 * Builds, in code, the view for a screen that simulates travel speed: a speedometer with step
 * buttons, the real and target dose readings, the tank, width and flow readings, a footer with
 * back and start buttons, and a list of section states. InitializeComponent runs first; it adds
 * the "simulacao" styles, sets a SolribexLayout as Content, and then fills the layout's footer and
 * body through the Criar* builders. Every value and command is bound by path string against the
 * inherited DataContext. Templates, converters and themes come by key through
 * ObterRecursoEstatico, which looks on this control first and then on the application.
 */
namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

using System;
using Assets;
using Mensagens.ModuloControlador.TiposControlador.Dados;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Input.TextInput;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.Layout;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.Velocimetros;

public partial class ApresentacaoSimularVelocidade : UserControl<ModeloApresentacaoSimularVelocidade, IdentidadeTipoControlador, NulaArgumentosModelos>
{
    /// <summary>
    /// CarregarRecursos(this) runs before anything else, so whatever it sets up is in place before
    /// the styles are added and before the builders look up keys. The three styles are added before
    /// any child is created, so elements that take the "simulacao" class pick up these setters as
    /// they join the tree.
    /// </summary>
    private void InitializeComponent()
    {
        CarregarRecursos(this);
        Styles.Add(new Style(seletor => seletor.OfType<TextBlock>().Class("simulacao"))
        {
            Setters =
            {
                new Setter(TextBlock.FontSizeProperty, 28d),
                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
            },
        });

        Styles.Add(new Style(seletor => seletor.OfType<FloatNumericNullTextBox>().Class("simulacao"))
        {
            Setters =
            {
                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                new Setter(TextInputOptions.ContentTypeProperty, TextInputContentType.Number),
                new Setter(TextBoxProperties.VBorderThicknessProperty, new Thickness(2)),
                new Setter(TextBoxProperties.VBorderThicknessFocusProperty, new Thickness(4)),
                new Setter(TextBoxProperties.VContentFontSizeProperty, 32d),
                new Setter(TextBoxProperties.VContentFontWeightProperty, FontWeight.Normal),
                new Setter(TextBoxProperties.VCornerRadiusProperty, new CornerRadius(8)),
                new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right),
                new Setter(TextBoxProperties.VIsDescriptionVisibleProperty, false),
                new Setter(TextBoxProperties.VTextBoxPaddingProperty, new Thickness(0)),
                new Setter(Layoutable.MarginProperty, new Thickness(0, 10, 50, 10)),
                new Setter(TextBoxProperties.VHeightProperty, 56d),
                new Setter(TextBoxProperties.VTextBoxTextAlignmentProperty, TextAlignment.Center),
                new Setter(TextBoxProperties.VTextForegroundProperty, new DynamicResourceExtension("NormalForegroundBrush")),
                new Setter(TextBoxProperties.VTextWatermarkProperty, PulvRecurso.InsiraOValor),
                new Setter(TextBoxProperties.VWidthProperty, 164d),
            },
        });

        Styles.Add(new Style(seletor => seletor.OfType<Label>().Class("simulacao"))
        {
            Setters =
            {
                new Setter(TemplatedControl.FontSizeProperty, 32d),
                new Setter(Layoutable.MarginProperty, new Thickness(0, 10, 20, 10)),
                new Setter(Layoutable.WidthProperty, 156d),
                new Setter(Layoutable.HeightProperty, 56d),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(2)),
                new Setter(TemplatedControl.FontWeightProperty, FontWeight.SemiBold),
                new Setter(TemplatedControl.BorderBrushProperty, new DynamicResourceExtension("NormalBorderBrush")),
            },
        });

        var layout = new SolribexLayout
        {
            Title = PulvRecurso.SimularVelocidade,
            IsFooterVisible = true,
            IsHeaderVisible = true,
        };
        Content = layout;

        layout.FooterContent = CriarRodape();
        layout.Content = CriarConteudo();
    }

    /// <summary>
    /// The footer is a plain Panel, so its three children overlap in the same area and are placed
    /// only by alignment: back button at bottom left, section list in the centre, start button at
    /// bottom right.
    /// </summary>
    private Panel CriarRodape()
    {
        var rodape = new Panel();

        var botaoVoltar = new VButton
        {
            Width = 120,
            Height = 120,
            Margin = new Thickness(30, 0, 0, 40),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Bottom,
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(20),
            VIconNormalForeground = Pincel(0xFF9DFDFF),
            VIconOneHeight = 42,
            VIconOneHorizontalAlignment = HorizontalAlignment.Center,
            VIconOneMargin = new Thickness(0),
            VIconOneVerticalAlignment = VerticalAlignment.Center,
            VIconOneWidth = 42,
            VIconPressedForeground = Pincel(0xFF9DFDFF),
            VNormalBackground = Pincel(0xFF000000),
            VNormalBorderBrush = Pincel(0xFF9DFDFF),
            VNormalForeground = Pincel(0xFF9DFDFF),
            VPressedBackground = Pincel(0x1A9DFDFF),
            VPressedForeground = Pincel(0xFF9DFDFF),
        };
        // Bindings are resolved by path string against the DataContext this control passes down. A
        // model property with a different name leaves the button without a command rather than
        // raising an error at build time.
        botaoVoltar.Bind(Button.CommandProperty, new Binding("ComandoVoltar"));
        // Binding the icon to a dynamic resource, not assigning it once, lets the arrow follow a
        // later change of the "LeftArrowIcon" resource. The same key is used for the normal and
        // the pressed state, so the icon does not change when pressed.
        botaoVoltar.Bind(VButton.VNormalIconOneProperty, new DynamicResourceExtension("LeftArrowIcon"));
        botaoVoltar.Bind(VButton.VPressedIconOneProperty, new DynamicResourceExtension("LeftArrowIcon"));
        rodape.Children.Add(botaoVoltar);

        var painelSecoes = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Orientation = Orientation.Vertical,
        };
        // The vertical margin of the section block comes from the number of entries in
        // StatusDasSessoes, run through the "MarginSplitConverter" resource. The spacing therefore
        // changes as sections are added or removed.
        painelSecoes.Bind(Layoutable.MarginProperty, new Binding("StatusDasSessoes.Count")
        {
            Converter = ObterRecursoEstatico("MarginSplitConverter") as IValueConverter,
        });
        painelSecoes.Children.Add(new TextBlock
        {
            Margin = new Thickness(0, 0, 0, 15),
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            FontSize = 28,
            Text = PulvRecurso.Secoes,
            TextAlignment = TextAlignment.Center,
        });

        var listaSecoes = new ItemsControl
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Background = Pincel(0x00FFFFFF),
        };
        listaSecoes.Bind(ItemsControl.ItemsSourceProperty, new Binding("StatusDasSessoes"));
        // This lookup uses a direct cast while the others use "as". A resource of another type
        // under "PainelSecoes" therefore throws here while the footer is being built.
        listaSecoes.ItemsPanel = (ITemplate<Panel?>)ObterRecursoEstatico("PainelSecoes")!;
        listaSecoes.ItemTemplate = ObterRecursoEstatico("TemplateSecao") as IDataTemplate;
        painelSecoes.Children.Add(listaSecoes);
        rodape.Children.Add(painelSecoes);

        var painelIniciar = new StackPanel
        {
            Margin = new Thickness(0, 0, 30, 40),
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Bottom,
        };
        // VCheckedBackground1 is the only colour set here; the other looks come from the
        // VStatusButton defaults.
        var botaoIniciar = new VStatusButton
        {
            Width = 120,
            Height = 120,
            BorderThickness = new Thickness(6),
            CornerRadius = new CornerRadius(20),
            VCheckedBackground1 = Pincel(0xFF76FD9E),
            VIconHeight = 48,
            VIconWidth = 60,
        };
        botaoIniciar.Bind(Button.CommandProperty, new Binding("ComandoIniciarVelocidadeSimulada"));
        // The checked look follows the model's Status. The press itself is handled only through
        // ComandoIniciarVelocidadeSimulada.
        botaoIniciar.Bind(VStatusButton.VIsCheckedProperty, new Binding("Status"));
        painelIniciar.Children.Add(botaoIniciar);
        rodape.Children.Add(painelIniciar);

        return rodape;
    }

    private Grid CriarConteudo()
    {
        // The two columns share the width left after the margins and the 80 spacing in the ratio 1
        // : 1.1. For example, with 1050 left, the readings get 500 and the commands 550.
        var grade = new Grid
        {
            Margin = new Thickness(50, 30, 50, 30),
            ColumnDefinitions = new ColumnDefinitions("*,1.1*"),
            ColumnSpacing = 80,
        };
        // CriarPainelLeituras sets no column, so it lands in column 0. CriarPainelComandos sets
        // Grid.Column 1 on its own grid, so the order of these Add calls does not affect
        // placement.
        grade.Children.Add(CriarPainelLeituras());
        grade.Children.Add(CriarPainelComandos());
        return grade;
    }

    private Grid CriarPainelLeituras()
    {
        // Row 0 holds the dose block. Rows 2 to 4 each pair a caption in column 0 with a value
        // label in column 1, placed by the row argument passed to the helpers.
        var grade = new Grid
        {
            VerticalAlignment = VerticalAlignment.Top,
            ColumnDefinitions = new ColumnDefinitions("3*,*"),
            RowDefinitions = new RowDefinitions("Auto,*,Auto,Auto,Auto"),
            RowSpacing = 0,
            ShowGridLines = false,
        };

        var painelDose = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Bottom,
        };
        var rotuloDoseReal = new Label
        {
            Content = PulvRecurso.RealLHa,
            FontSize = 28,
            Foreground = Pincel(0xFFFFFFFF),
        };
        Grid.SetRow(rotuloDoseReal, 0);
        painelDose.Children.Add(rotuloDoseReal);

        var bordaDose = new Border
        {
            Margin = new Thickness(50, 0, 0, 0),
            Width = 535,
            Height = 190,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Background = Pincel(0x00FFFFFF),
            BorderThickness = new Thickness(2),
            CornerRadius = new CornerRadius(8),
        };
        Grid.SetRow(bordaDose, 1);
        Grid.SetColumnSpan(bordaDose, 2);
        // The border and the large number both pass ErroDaDose through the same
        // "ConvertFloatToColor" converter, so the frame and the text always change colour
        // together.
        bordaDose.Bind(Border.BorderBrushProperty, new Binding("ErroDaDose")
        {
            Converter = ObterRecursoEstatico("ConvertFloatToColor") as IValueConverter,
        });

        var textoDose = new TextBlock
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            FontSize = 120,
            FontWeight = FontWeight.ExtraBold,
        };
        textoDose.Bind(TextBlock.ForegroundProperty, new Binding("ErroDaDose")
        {
            Converter = ObterRecursoEstatico("ConvertFloatToColor") as IValueConverter,
        });
        // F2 always shows two decimals; for example 7 shows as "7.00" and 12.3 as "12.30".
        textoDose.Bind(TextBlock.TextProperty, new Binding("DoseRealLt") { StringFormat = "{0:F2}" });
        bordaDose.Child = textoDose;
        painelDose.Children.Add(bordaDose);
        grade.Children.Add(painelDose);

        grade.Children.Add(CriarTextoSimulacao(PulvRecurso.ProdutoNoTanqueL, 2));
        // The "{0:0}" format rounds to a whole number; for example 1234.6 shows as "1235".
        grade.Children.Add(CriarValorSimulacao("ProdutoNoTanque", "{0:0}", 2));

        grade.Children.Add(CriarTextoSimulacao(PulvRecurso.LarguraDaAplicacaoM, 3));
        // These local bindings and the Opacity of 0.7 take precedence over the setters of the
        // MonitorTheme assigned in CriarValorSimulacao. That dims only the width reading compared
        // with the other values.
        var valorLargura = CriarValorSimulacao("LarguraDaAplicacao", "{0:0}", 3);
        valorLargura.Bind(TemplatedControl.BackgroundProperty, new DynamicResourceExtension("NormalBackgroundBrush"));
        valorLargura.Bind(TemplatedControl.ForegroundProperty, new DynamicResourceExtension("NormalTextBrush"));
        valorLargura.Opacity = 0.7;
        grade.Children.Add(valorLargura);

        grade.Children.Add(CriarTextoSimulacao(PulvRecurso.LitrosPorMinuto, 4));
        grade.Children.Add(CriarValorSimulacao("LitrosPorMinutoReal", "{0:F2}", 4));

        return grade;
    }

    /// <summary>
    /// Fixed track sizes make this panel 580 wide (190 + 200 + 190) and 460 tall (120 + 120 + 220),
    /// whatever space column 1 offers.
    /// </summary>
    private Grid CriarPainelComandos()
    {
        var grade = new Grid
        {
            VerticalAlignment = VerticalAlignment.Top,
            ColumnDefinitions = new ColumnDefinitions("190,200,190"),
            RowDefinitions = new RowDefinitions("120,120,220"),
            ShowGridLines = false,
        };
        Grid.SetColumn(grade, 1);

        // Both speed buttons send the same ComandoVelocidadeSimulada. Only the string parameter,
        // "-1" here and "1" for plus, tells the model the direction.
        var botaoMenosVelocidade = new VButton
        {
            Width = 140,
            Height = 80,
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center,
            CommandParameter = "-1",
            VText = "-",
            VTextMargin = new Thickness(0, 0, 0, 10),
        };
        ConfigurarBotaoAjuste(botaoMenosVelocidade, 60);
        Grid.SetRow(botaoMenosVelocidade, 0);
        Grid.SetColumn(botaoMenosVelocidade, 0);
        botaoMenosVelocidade.Bind(Button.CommandProperty, new Binding("ComandoVelocidadeSimulada"));
        // Only the minus button has a binding for IsEnabled. The plus button's enabled state comes
        // solely from its command.
        botaoMenosVelocidade.Bind(InputElement.IsEnabledProperty, new Binding("VelocidadeBaixa"));
        grade.Children.Add(botaoMenosVelocidade);

        // The gauge's full scale is the highest speed the model simulates.
        var velocimetro = new BarGraphicSpeedometer
        {
            MaxSpeed = ModeloApresentacaoSimularVelocidade.VelocidadeMaxima,
        };
        Grid.SetRow(velocimetro, 0);
        Grid.SetColumn(velocimetro, 1);
        velocimetro.Bind(BarGraphicSpeedometer.SpeedProperty, new Binding("VelocidadeSimulada"));
        grade.Children.Add(velocimetro);

        var botaoMaisVelocidade = new VButton
        {
            Width = 140,
            Height = 80,
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center,
            CommandParameter = "1",
            VText = "+",
            VTextMargin = new Thickness(0, 0, 0, 10),
        };
        ConfigurarBotaoAjuste(botaoMaisVelocidade, 60);
        Grid.SetRow(botaoMaisVelocidade, 0);
        Grid.SetColumn(botaoMaisVelocidade, 2);
        botaoMaisVelocidade.Bind(Button.CommandProperty, new Binding("ComandoVelocidadeSimulada"));
        grade.Children.Add(botaoMaisVelocidade);

        // The target dose field rejects negative input and takes at most 6 characters.
        // VIsDescriptionVisible is set to true here, unlike the "simulacao" style, so its caption
        // is shown above the box.
        var campoDoseTeorica = new FloatNumericNullTextBox
        {
            Margin = new Thickness(0, 40, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Stretch,
            ClipToBounds = false,
            VAcceptNegative = false,
            VBorderThickness = new Thickness(2),
            VBorderThicknessFocus = new Thickness(4),
            VContentFontSize = 36,
            VContentFontWeight = FontWeight.SemiBold,
            VCornerRadius = new CornerRadius(8),
            VDescriptionFontSize = 28,
            VDescriptionText = PulvRecurso.DoseTeoricaLHa,
            VHeight = 95,
            VIsDescriptionVisible = true,
            VMaxLength = 6,
            VTextBoxPadding = new Thickness(0),
            VTextBoxTextAlignment = TextAlignment.Center,
            VTextForeground = Pincel(0xFFFFFFFF),
            VTextWatermark = PulvRecurso.InsiraOValor,
            VWidth = 320,
        };
        Grid.SetRow(campoDoseTeorica, 1);
        Grid.SetColumn(campoDoseTeorica, 0);
        Grid.SetColumnSpan(campoDoseTeorica, 2);
        // The "!" negates the bound flag. The field can be edited only while manual mode is off,
        // and the manual buttons below are enabled only while it is on, so the two ways of setting
        // the dose exclude each other.
        campoDoseTeorica.Bind(InputElement.IsEnabledProperty, new Binding("!SetDoseManualEnabled"));
        // This box carries no "simulacao" class, so the numeric keyboard hint from the style does
        // not reach it and is set directly.
        TextInputOptions.SetContentType(campoDoseTeorica, TextInputContentType.Number);
        campoDoseTeorica.Bind(FloatNumericNullTextBox.ValorNumericoProperty, new Binding("DoseTeoricaLt"));
        grade.Children.Add(campoDoseTeorica);

        // Definir sends ComandoSetDoseTeorica with no parameter. The value it applies is whatever
        // DoseTeoricaLt already holds through the field's binding.
        var botaoDefinir = new VButton
        {
            Width = 140,
            Height = 95,
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Bottom,
            VText = PulvRecurso.Definir,
        };
        // A font size of 32 suits the text label; the "+" and "-" buttons use 60.
        ConfigurarBotaoAjuste(botaoDefinir, 32);
        Grid.SetRow(botaoDefinir, 1);
        Grid.SetColumn(botaoDefinir, 2);
        botaoDefinir.Bind(Button.CommandProperty, new Binding("ComandoSetDoseTeorica"));
        botaoDefinir.Bind(InputElement.IsEnabledProperty, new Binding("SetDoseEnabled"));
        grade.Children.Add(botaoDefinir);

        var painelManual = new StackPanel
        {
            Margin = new Thickness(0, 50, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Spacing = 20,
        };
        Grid.SetRow(painelManual, 2);
        Grid.SetColumn(painelManual, 0);
        Grid.SetColumnSpan(painelManual, 3);

        var painelBotoesManual = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 20,
        };

        // The minus, plus and manual toggle all share ComandoAlterarPonteciaManual, told apart by
        // parameter: "-1" lowers, "1" raises and "0" is the toggle.
        var botaoMenosManual = new VButton
        {
            Width = 140,
            Height = 73,
            CommandParameter = "-1",
            VText = "-",
            VTextMargin = new Thickness(0, 0, 0, 10),
        };
        ConfigurarBotaoAjuste(botaoMenosManual, 60);
        botaoMenosManual.Bind(Button.CommandProperty, new Binding("ComandoAlterarPonteciaManual"));
        botaoMenosManual.Bind(InputElement.IsEnabledProperty, new Binding("SetDoseManualEnabled"));
        painelBotoesManual.Children.Add(botaoMenosManual);

        var botaoMaisManual = new VButton
        {
            Width = 140,
            Height = 73,
            CommandParameter = "1",
            VText = "+",
        };
        ConfigurarBotaoAjuste(botaoMaisManual, 60);
        botaoMaisManual.Bind(Button.CommandProperty, new Binding("ComandoAlterarPonteciaManual"));
        botaoMaisManual.Bind(InputElement.IsEnabledProperty, new Binding("SetDoseManualEnabled"));
        painelBotoesManual.Children.Add(botaoMaisManual);

        var botaoManual = new VToggleButton
        {
            Width = 290,
            Height = 90,
            CommandParameter = "0",
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(10),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = Pincel(0x00FFFFFF),
            VNormalBorderBrush = Pincel(0xFF9DFDFF),
            VNormalForeground = Pincel(0xFF9DFDFF),
            VPressedBackground = Pincel(0xFF43B6DB),
            VPressedBorderBrush = Pincel(0xFF43B6DB),
            VPressedForeground = Pincel(0xFF000000),
            VTextChecked = PulvRecurso.Manual,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextUnchecked = PulvRecurso.Manual,
            VTextVerticalAlignment = VerticalAlignment.Center,
        };
        botaoManual.Bind(Button.CommandProperty, new Binding("ComandoAlterarPonteciaManual"));
        // OneWay keeps SetDoseManualEnabled in the model as the only source of the checked state.
        // A click reaches the model only through the command with "0", never by writing IsChecked
        // back.
        botaoManual.Bind(ToggleButton.IsCheckedProperty, new Binding("SetDoseManualEnabled") { Mode = BindingMode.OneWay });
        painelBotoesManual.Children.Add(botaoManual);
        painelManual.Children.Add(painelBotoesManual);

        var painelLitrosManual = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 20,
        };
        var textoLitrosManual = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            Text = "Litros Manual (LPM)",
        };
        // The "simulacao" class gives this caption the same 28 size and vertical centring as the
        // readings captions.
        textoLitrosManual.Classes.Add("simulacao");
        painelLitrosManual.Children.Add(textoLitrosManual);

        var valorLitrosManual = new Label();
        valorLitrosManual.Classes.Add("simulacao");
        // F0 rounds to whole litres; for example 12.6 shows as "13".
        valorLitrosManual.Bind(ContentControl.ContentProperty, new Binding("LitrosPorMinutoManual") { StringFormat = "{0:F0}" });
        valorLitrosManual.Theme = ObterRecursoEstatico("MonitorTheme") as ControlTheme;
        painelLitrosManual.Children.Add(valorLitrosManual);
        painelManual.Children.Add(painelLitrosManual);

        grade.Children.Add(painelManual);

        return grade;
    }

    /// <summary>
    /// This helper is static because it needs no lookup. It sets only the row, so the caption takes
    /// column 0, and its font and centring come from the TextBlock "simulacao" style.
    /// </summary>
    private static TextBlock CriarTextoSimulacao(string texto, int linha)
    {
        var bloco = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            Text = texto,
        };
        Grid.SetRow(bloco, linha);
        bloco.Classes.Add("simulacao");
        return bloco;
    }

    /// <summary>
    /// This helper is an instance method because it must reach ObterRecursoEstatico. It fixes
    /// column 1, so each value sits beside the caption built for the same row, and the Label
    /// "simulacao" style sizes it to 156 by 56.
    /// </summary>
    private Label CriarValorSimulacao(string caminho, string formato, int linha)
    {
        var rotulo = new Label();
        Grid.SetRow(rotulo, linha);
        Grid.SetColumn(rotulo, 1);
        rotulo.Classes.Add("simulacao");
        rotulo.Bind(ContentControl.ContentProperty, new Binding(caminho) { StringFormat = formato });
        rotulo.Theme = ObterRecursoEstatico("MonitorTheme") as ControlTheme;
        return rotulo;
    }

    /// <summary>
    /// Gives the step and Definir buttons one shared look, with only the font size passed in.
    /// Values set by the caller's initialiser that this method also sets are replaced by the values
    /// here.
    /// </summary>
    private static void ConfigurarBotaoAjuste(VButton botao, double tamanhoFonte)
    {
        botao.VBorderThickness = new Thickness(2);
        botao.VCornerRadius = new CornerRadius(10);
        botao.VFontSize = tamanhoFonte;
        botao.VIconNormalForeground = Pincel(0xFF000000);
        botao.VIconPressedForeground = Pincel(0xFF000000);
        botao.VNormalBackground = Pincel(0xFF5DE4FF);
        botao.VNormalBorderBrush = Pincel(0xFF9DFDFF);
        botao.VNormalForeground = Pincel(0xFF000000);
        botao.VPadding = new Thickness(0);
        botao.VPressedBackground = Pincel(0xFF43B6DB);
        botao.VPressedForeground = Pincel(0xFF000000);
        botao.VTextHorizontalAlignment = HorizontalAlignment.Center;
        botao.VTextVerticalAlignment = VerticalAlignment.Center;
    }

    /// <summary>
    /// The uint is read as ARGB, with the top byte as alpha, so 0x00FFFFFF is fully transparent. A
    /// new immutable brush is made on each call.
    /// </summary>
    private static IBrush Pincel(uint cor) => new ImmutableSolidColorBrush(cor);

    /// <summary>
    /// Looks up a resource by key, first on this control and then on the application. It returns
    /// null when neither has the key, and callers that use "as" also get null for a value of
    /// another type.
    /// </summary>
    private object? ObterRecursoEstatico(string chave)
    {
        // When InitializeComponent runs, the control may not yet be attached to a tree, so this
        // search can reach only the control's own resources. That is why the application-level
        // fallback is needed.
        if (this.TryFindResource(chave, out var valor))
        {
            return valor;
        }

        // The null check lets the lookup return null rather than throw when there is no current
        // Application.
        return Application.Current != null && Application.Current.TryFindResource(chave, out valor) ? valor : null;
    }
}
