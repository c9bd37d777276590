/*
 * Builds the calibration test screen entirely in code. It lays a fixed 1280×800 panel inside a
 * Viewbox so the screen scales as one piece. Repeated pieces come from small helper methods: the
 * dose buttons, the icon and value rows, the numeric fields and the pop-up hosts. Most bindings
 * resolve against the DataContext. Controls that need a name are registered in one NameScope,
 * which is attached to the control and completed only after every Register call.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Input.TextInput;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.ProgressBars;
using Solribex.Apresentacao.Avalonia.ToggleSwitches;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.PonteH;

public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, Void, Void>
{
    /// <summary>
    /// The resource factories are registered first. Later lookups, such as IconDose and the four
    /// pop-up templates, then find them and build each one on first use. The lookups of firstIcon
    /// and secondIcon go through the same search and can fall back to the application.
    /// </summary>
    private void InitializeComponent()
    {
        var nomes = new NameScope();

        var recursos = (ResourceDictionary)Resources;
        recursos.AddDeferred("litros", Recursos.CriarIconeLitros);
        recursos.AddDeferred("tanqueReal", Recursos.CriarIconeTanqueReal);
        recursos.AddDeferred("tanqueTeorico", Recursos.CriarIconeTanqueTeorico);
        recursos.AddDeferred("checkIcon", Recursos.CriarIconeCheck);
        recursos.AddDeferred("IconDose", Recursos.CriarIconeDose);
        recursos.AddDeferred("PopUpAtencaoTesteCarregado", Recursos.CriarPopUpAtencaoTesteCarregado);
        recursos.AddDeferred("PopUpAtencaoVolumeNaoInformado", Recursos.CriarPopUpAtencaoVolumeNaoInformado);
        recursos.AddDeferred("PopUpSairSemSalvar", Recursos.CriarPopUpSairSemSalvar);
        recursos.AddDeferred("PopUpSalvar", Recursos.CriarPopUpSalvar);

        var viewbox = new Viewbox();
        Content = viewbox;

        var painel = new Panel
        {
            Width = 1280,
            Height = 800,
            Background = Cor(0xFF040404)
        };
        viewbox.Child = painel;

        var barraStatus = new VHeader
        {
            Name = "BarraStatus",
            VerticalAlignment = VerticalAlignment.Top,
            VButtonIconTwoForeground = Cor(0xFFFC1D2F),
            VButtonNormalBackground = Cor(0x00FFFFFF),
            VButtonPressedBackground = Cor(0x00FFFFFF),
            VButtonSolribexHeight = 50,
            VFirstText = PulvRecurso.TesteDeCalibracao,
            VHeaderBackground = Cor(0xFF000000),
            VHeaderHeight = 64,
            VIconsPartWidth = 264,
            VIsFirstTextVisible = true,
            VIsSecondTextVisible = true,
            VTextsFontSize = 32,
            VTextsFontWeight = FontWeight.Medium,
            VTextsForeground = Cor(0xFF5DE4FF),
            VTextsWidth = 767
        };
        nomes.Register("BarraStatus", barraStatus);
        Grid.SetRow(barraStatus, 0);
        barraStatus.Bind(VHeader.VButtonIconTwoProperty, new DynamicResourceExtension("nameSolribex"));
        painel.Children.Add(barraStatus);

        var conteudo = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };
        painel.Children.Add(conteudo);

        var linhaDoses = new StackPanel
        {
            Margin = new Thickness(0, 0, 0, 24),
            HorizontalAlignment = HorizontalAlignment.Center,
            Orientation = Orientation.Horizontal
        };
        conteudo.Children.Add(linhaDoses);

        linhaDoses.Children.Add(new Label
        {
            Margin = new Thickness(0, 0, 24, 0),
            VerticalAlignment = VerticalAlignment.Center,
            Content = PulvRecurso.EscolhaADoseLHa,
            FontSize = 32,
            Foreground = Cor(0xFF5DE4FF)
        });

        var botaoDoseUm = CriarBotaoDose(nomes, "BotaoDoseUm", "Dose01",
            "ModeloAplicacaoControladorPulverizacaoPonteH.Parametros.Dose1", 15);
        botaoDoseUm.Tapped += ComandoDoseUm_Tapped;
        linhaDoses.Children.Add(botaoDoseUm);

        var botaoDoseDois = CriarBotaoDose(nomes, "BotaoDoseDois", "Dose02",
            "ModeloAplicacaoControladorPulverizacaoPonteH.Parametros.Dose2", 15);
        botaoDoseDois.Tapped += ComandoDoseDois_Tapped;
        linhaDoses.Children.Add(botaoDoseDois);

        var botaoDoseTres = CriarBotaoDose(nomes, "BotaoDoseTres", "Dose03",
            "ModeloAplicacaoControladorPulverizacaoPonteH.Parametros.Dose3", 0);
        botaoDoseTres.Tapped += ComandoDoseTres_Tapped;
        linhaDoses.Children.Add(botaoDoseTres);

        var linhaPrincipal = new StackPanel { Orientation = Orientation.Horizontal };
        conteudo.Children.Add(linhaPrincipal);

        var colunaTanque = new StackPanel();
        linhaPrincipal.Children.Add(new Border
        {
            Width = 194,
            Margin = new Thickness(0, 0, 16, 0),
            Padding = new Thickness(35.76, 16, 35.76, 16),
            BorderBrush = Cor(0xFF5DE4FF),
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(8),
            Child = colunaTanque
        });

        colunaTanque.Children.Add(new Label
        {
            Margin = new Thickness(0, 0, 0, 2),
            HorizontalAlignment = HorizontalAlignment.Center,
            Content = PulvRecurso.Iniciar,
            FontSize = 32,
            FontWeight = FontWeight.Bold,
            Foreground = Cor(0xFFFFFFFF)
        });

        var pulvSwitch = new VToggleSwitch
        {
            Name = "PulvSwitch",
            Margin = new Thickness(0, 0, 0, 25),
            HorizontalAlignment = HorizontalAlignment.Center
        };
        nomes.Register("PulvSwitch", pulvSwitch);
        pulvSwitch.Click += LoadTank_Click;
        colunaTanque.Children.Add(pulvSwitch);

        var pulvTank = new VQuantityMeter
        {
            Name = "PulvTank",
            HorizontalAlignment = HorizontalAlignment.Center,
            VBarValue = 0,
            VBarWidth = 74,
            VFirstIconHeight = 96.88,
            VFirstIconMargin = new Thickness(0, 0, 0, -13.4),
            VFirstIconWidth = 75,
            VSecondIconFilledBackground = Cor(0xFF9DFDFF),
            VSecondIconHeight = 114.04,
            VSecondIconWidth = 109.47
        };
        nomes.Register("PulvTank", pulvTank);
        pulvTank.SetValue(VQuantityMeter.VFirstIconProperty, ObterRecurso("firstIcon"));
        pulvTank.SetValue(VQuantityMeter.VSecondIconProperty, ObterRecurso("secondIcon"));
        colunaTanque.Children.Add(pulvTank);

        var areaTeste = new StackPanel { Orientation = Orientation.Horizontal };
        linhaPrincipal.Children.Add(new Border
        {
            Width = 969,
            Padding = new Thickness(16, 51.5, 16, 51.5),
            BorderBrush = Cor(0xFF5DE4FF),
            BorderThickness = new Thickness(1),
            CornerRadius = new CornerRadius(8),
            Child = areaTeste
        });

        var colunaValores = new StackPanel { Margin = new Thickness(0, 0, 32, 0) };
        areaTeste.Children.Add(colunaValores);

        colunaValores.Children.Add(CriarLinhaComIcone("litros", PulvRecurso.LitrosPorMinutoDoisPontos,
            "ModeloAplicacaoControladorPulverizacaoPonteH.Sensores.VazaoLitrosPorMin"));
        colunaValores.Children.Add(CriarLinhaComIcone("tanqueReal", PulvRecurso.DoseRealLHa,
            "ModeloAplicacaoControladorPulverizacaoPonteH.Sensores.DoseRealLitrosPorHec"));
        colunaValores.Children.Add(CriarLinhaComIcone("tanqueTeorico", PulvRecurso.DoseTeoricaLHa,
            "ModeloAplicacaoControladorPulverizacaoPonteH.Sensores.DoseTeoricaLitrosPorHec"));

        var linhaPulsos = new Panel { Width = 529.5 };
        linhaPulsos.Children.Add(new Label
        {
            VerticalAlignment = VerticalAlignment.Center,
            Content = PulvRecurso.PulsosAtuaisDoFluxometroDoisPontos,
            FontSize = 24,
            Foreground = Cor(0xFFFFFFFF)
        });
        linhaPulsos.Children.Add(CriarQuadroDeValor("ModeloAplicacaoControladorPulverizacaoPonteH.Parametros.PulsosPorLitro"));
        colunaValores.Children.Add(linhaPulsos);

        var colunaEntradas = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
        areaTeste.Children.Add(colunaEntradas);

        colunaEntradas.Children.Add(new Label
        {
            Margin = new Thickness(0, 0, 0, 24),
            HorizontalAlignment = HorizontalAlignment.Center,
            Content = PulvRecurso.VelocidadeSimuladaKmH,
            FontSize = 28,
            Foreground = Cor(0xFF5DE4FF)
        });

        var velocidadeSimulada = new FloatNumericNullTextBox
        {
            Name = "VelocidadeSimuladaInput",
            Margin = new Thickness(0, 0, 0, 48)
        };
        nomes.Register("VelocidadeSimuladaInput", velocidadeSimulada);
        ConfigurarCampoNumerico(velocidadeSimulada, FontWeight.SemiBold);
        velocidadeSimulada.Bind(FloatNumericNullTextBox.ValorNumericoProperty,
            new Binding("ModeloAplicacaoControladorPulverizacaoPonteH.ParametrosEditavel.VelocidadeDeSimulacao"));
        colunaEntradas.Children.Add(velocidadeSimulada);

        var textoColetado = new TextBlock
        {
            Name = "ValorColetadoBicosTEXTBLOCK",
            Margin = new Thickness(0, 0, 0, 24),
            HorizontalAlignment = HorizontalAlignment.Center,
            FontSize = 28,
            Foreground = Cor(0xFF5DE4FF),
            TextAlignment = TextAlignment.Center
        };
        nomes.Register("ValorColetadoBicosTEXTBLOCK", textoColetado);
        textoColetado.Inlines.Add(new Run(PulvRecurso.ValorColetadoPorBicoEmUmMinutoPt1));
        textoColetado.Inlines.Add(new LineBreak());
        textoColetado.Inlines.Add(new Run(PulvRecurso.ValorColetadoPorBicoEmUmMinutoPt2));
        textoColetado.Inlines.Add(" ");
        textoColetado.Inlines.Add(new Run(PulvRecurso.ValorColetadoPorBicoEmUmMinutoPt3) { Foreground = Cor(0xFF5DE4FF) });
        textoColetado.Inlines.Add(" ");
        textoColetado.Inlines.Add(new Run(PulvRecurso.ValorColetadoPorBicoEmUmMinutoPt4));
        colunaEntradas.Children.Add(textoColetado);

        var valorColetado = new FloatNumericNullTextBox { Name = "ValorColetadoBicosINPUT" };
        nomes.Register("ValorColetadoBicosINPUT", valorColetado);
        ConfigurarCampoNumerico(valorColetado, FontWeight.Normal);
        colunaEntradas.Children.Add(valorColetado);

        var botaoVoltar = new VButton
        {
            Width = 172,
            Height = 70,
            Margin = new Thickness(48, 0, 0, 48),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Bottom,
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 24,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = Cor(0x00FFFFFF),
            VNormalBorderBrush = Cor(0xFF9DFDFF),
            VNormalForeground = Cor(0xFF9DFDFF),
            VPressedBackground = Cor(0xFF43B6DB),
            VPressedForeground = Cor(0xFF000000),
            VText = PulvRecurso.Voltar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center
        };
        botaoVoltar.Bind(Button.CommandProperty, new Binding("ComandoVoltar"));
        painel.Children.Add(botaoVoltar);

        var saveButton = new VButton
        {
            Name = "SaveButton",
            Width = 170,
            Height = 70,
            Margin = new Thickness(0, 0, 48, 48),
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Bottom,
            VCornerRadius = new CornerRadius(100),
            VFontSize = 24,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = Cor(0xFF5DE4FF),
            VNormalForeground = Cor(0xFF000000),
            VPressedBackground = Cor(0xFF43B6DB),
            VPressedForeground = Cor(0xFF000000),
            VText = PulvRecurso.Salvar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center
        };
        nomes.Register("SaveButton", saveButton);
        saveButton.Tapped += SaveButtonTapped;
        painel.Children.Add(saveButton);

        painel.Children.Add(CriarPopUp(nomes, "AtencaoTesteCarregadoPopUp", "PopUpAtencaoTesteCarregado"));
        painel.Children.Add(CriarPopUp(nomes, "AtencaoVolumeNaoInformadoPopUp", "PopUpAtencaoVolumeNaoInformado"));
        painel.Children.Add(CriarPopUp(nomes, "SairSemSalvarPopUp", "PopUpSairSemSalvar"));
        painel.Children.Add(CriarPopUp(nomes, "SalvarPopUp", "PopUpSalvar"));

        NameScope.SetNameScope(this, nomes);
        nomes.Complete();
    }

    /// <summary>
    /// The value is ARGB, so the top byte is alpha: 0x00FFFFFF is fully transparent, and 0xFF040404
    /// is an opaque near-black.
    /// </summary>
    private static IBrush Cor(uint argb) => new ImmutableSolidColorBrush(argb);

    /// <summary>
    /// Tries the lookup from this control first. If that finds nothing, it asks the current
    /// application. It returns null when neither has the key or when there is no application.
    /// </summary>
    private object? ObterRecurso(string chave)
    {
        if (this.TryFindResource(chave, out var valor))
            return valor;
        return Application.Current?.FindResource(chave);
    }

    /// <summary>
    /// All three dose buttons share GroupName "Group1". The right margin lets the caller space
    /// them: 15 for the first two, 0 for the last.
    /// </summary>
    private GroupButton CriarBotaoDose(NameScope nomes, string nome, string propriedadeDose, string caminhoDose, double margemDireita)
    {
        var botao = new GroupButton
        {
            Name = nome,
            Width = 200,
            Height = 70,
            Margin = new Thickness(0, 0, margemDireita, 0),
            VerticalAlignment = VerticalAlignment.Top,
            GroupName = "Group1",
            VBorderThickness = new Thickness(2),
            VCheckedBackground = Cor(0xFF43B6DB),
            VCheckedBorderBrush = Cor(0xFF43B6DB),
            VCheckedIconForeground = Cor(0xFF000000),
            VCheckedTextForeground = Cor(0xFF000000),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 24,
            VFontWeight = FontWeight.SemiBold,
            VIconNormalForeground = Cor(0xFF9DFDFF),
            VIconOneHeight = 22,
            VIconOneHorizontalAlignment = HorizontalAlignment.Left,
            VIconOneMargin = new Thickness(24, 0, 0, 0),
            VIconOneWidth = 24,
            VNormalBackground = Cor(0x00FFFFFF),
            VNormalBorderBrush = Cor(0xFF9DFDFF),
            VPointeroverBackgroundColor = Cor(0xFF43B6DB),
            VPointeroverTextForeground = Cor(0xFF000000),
            VTextForeground = Cor(0xFF9DFDFF),
            VTextHorizontalAlignment = HorizontalAlignment.Right,
            VTextMargin = new Thickness(0, 0, 24, 0),
            VTextVerticalAlignment = VerticalAlignment.Center
        };
        nomes.Register(nome, botao);
        Grid.SetColumn(botao, 1);
        // Source = this means the checked state binds to a property on this control, not on the
        // DataContext.
        botao.Bind(ToggleButton.IsCheckedProperty, new Binding(propriedadeDose) { Source = this });
        botao.SetValue(GroupButton.VNormalIconOneProperty, ObterRecurso("IconDose"));
        // The text binds against the DataContext. F0 drops the decimals, so 12.4 is shown as "12
        // l/ha".
        botao.Bind(GroupButton.VTextProperty, new Binding(caminhoDose) { StringFormat = "{0:F0} l/ha" });
        return botao;
    }

    /// <summary>
    /// Builds one readout row 529.5 wide. A Panel stacks its children on top of each other, so only
    /// alignment and margin separate them. The 56-wide icon sits at the left edge, the label starts
    /// 69.25 in, and the value frame is pushed to the right.
    /// </summary>
    private Panel CriarLinhaComIcone(string chaveIcone, string texto, string caminhoValor)
    {
        var icone = new Path
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Fill = Cor(0xFF5DE4FF)
        };
        icone.SetValue(Path.DataProperty, ObterRecurso(chaveIcone));

        var linha = new Panel
        {
            Width = 529.5,
            Margin = new Thickness(0, 0, 0, 32)
        };
        linha.Children.Add(new Border
        {
            Width = 56,
            Height = 56,
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center,
            Background = Cor(0x00FFFFFF),
            Child = icone
        });
        linha.Children.Add(new Label
        {
            Margin = new Thickness(69.25, 0, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center,
            Content = texto,
            FontSize = 24,
            FontWeight = FontWeight.Normal,
            Foreground = Cor(0xFFFFFFFF)
        });
        linha.Children.Add(CriarQuadroDeValor(caminhoValor));
        return linha;
    }

    /// <summary>
    /// Shared by the sensor rows and the pulse row. The bound value has no StringFormat, so the
    /// label shows it as the binding converts it.
    /// </summary>
    private static Border CriarQuadroDeValor(string caminhoValor)
    {
        var valor = new Label
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            FontSize = 28,
            FontWeight = FontWeight.SemiBold,
            Foreground = Cor(0xFF9DFDFF)
        };
        valor.Bind(ContentControl.ContentProperty, new Binding(caminhoValor));

        return new Border
        {
            Width = 173,
            Height = 56,
            HorizontalAlignment = HorizontalAlignment.Right,
            BorderBrush = Cor(0xFF43B6DB),
            BorderThickness = new Thickness(2),
            CornerRadius = new CornerRadius(8),
            Child = valor
        };
    }

    /// <summary>
    /// The Number content type asks the platform for a numeric text input, such as a numeric
    /// on-screen keyboard. The caller passes only the font weight of the content, so the two fields
    /// stay alike apart from that.
    /// </summary>
    private static void ConfigurarCampoNumerico(FloatNumericNullTextBox campo, FontWeight pesoConteudo)
    {
        campo.HorizontalAlignment = HorizontalAlignment.Center;
        TextInputOptions.SetContentType(campo, TextInputContentType.Number);

        campo.VBackground = Cor(0x00FFFFFF);
        campo.VBorderBrush = Cor(0xFF43B6DB);
        campo.VBorderBrushFocus = Cor(0xFF9DFDFF);
        campo.VBorderThickness = new Thickness(2);
        campo.VBorderThicknessFocus = new Thickness(2);
        campo.VContentFontSize = 28;
        campo.VContentFontWeight = pesoConteudo;
        campo.VHeight = 55;
        campo.VIsDescriptionVisible = false;
        campo.VTextBoxPadding = new Thickness(0);
        campo.VTextBoxTextAlignment = TextAlignment.Center;
        campo.VTextFontSize = 28;
        campo.VTextForeground = Cor(0xFFFFFFFF);
        campo.VTextForegroundFocus = Cor(0xFF9DFDFF);
        campo.VTextWatermark = PulvRecurso.InsiraOValor;
        campo.VWidth = 220;
    }

    /// <summary>
    /// ZIndex 1 draws the host above the panel's other children, which keep the default of 0. The
    /// content template is looked up once, when the host is created.
    /// </summary>
    private DialogHost CriarPopUp(NameScope nomes, string nome, string chaveTemplate)
    {
        var popUp = new DialogHost
        {
            Name = nome,
            Background = Cor(0x00FFFFFF),
            ZIndex = 1
        };
        nomes.Register(nome, popUp);
        popUp.SetValue(DialogHost.DialogContentTemplateProperty, ObterRecurso(chaveTemplate));
        return popUp;
    }
}
