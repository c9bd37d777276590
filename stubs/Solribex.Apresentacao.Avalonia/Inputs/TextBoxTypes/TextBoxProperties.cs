// Stand-in for the maker's control library: base of the text boxes, holding the look of the inner TextBox and its description.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes;

public abstract class TextBoxProperties : TemplatedControl
{
    public static readonly StyledProperty<IBrush?> VBackgroundProperty = AvaloniaProperty.Register<TextBoxProperties, IBrush?>(nameof(VBackground), Brushes.Transparent);
    public static readonly StyledProperty<IBrush?> VBorderBrushProperty = AvaloniaProperty.Register<TextBoxProperties, IBrush?>(nameof(VBorderBrush), new ImmutableSolidColorBrush(0xFF43B6DB));
    public static readonly StyledProperty<IBrush?> VBorderBrushFocusProperty = AvaloniaProperty.Register<TextBoxProperties, IBrush?>(nameof(VBorderBrushFocus), new ImmutableSolidColorBrush(0xFF9DFDFF));
    public static readonly StyledProperty<Thickness> VBorderThicknessProperty = AvaloniaProperty.Register<TextBoxProperties, Thickness>(nameof(VBorderThickness), new Thickness(2));
    public static readonly StyledProperty<Thickness> VBorderThicknessFocusProperty = AvaloniaProperty.Register<TextBoxProperties, Thickness>(nameof(VBorderThicknessFocus), new Thickness(2));
    public static readonly StyledProperty<double> VContentFontSizeProperty = AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VContentFontSize), 28);
    public static readonly StyledProperty<FontWeight> VContentFontWeightProperty = AvaloniaProperty.Register<TextBoxProperties, FontWeight>(nameof(VContentFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<CornerRadius> VCornerRadiusProperty = AvaloniaProperty.Register<TextBoxProperties, CornerRadius>(nameof(VCornerRadius), new CornerRadius(8));
    public static readonly StyledProperty<double> VHeightProperty = AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VHeight), double.NaN);
    public static readonly StyledProperty<double> VWidthProperty = AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VWidth), double.NaN);
    public static readonly StyledProperty<bool> VIsDescriptionVisibleProperty = AvaloniaProperty.Register<TextBoxProperties, bool>(nameof(VIsDescriptionVisible));
    public static readonly StyledProperty<string?> VDescriptionTextProperty = AvaloniaProperty.Register<TextBoxProperties, string?>(nameof(VDescriptionText));
    public static readonly StyledProperty<double> VDescriptionFontSizeProperty = AvaloniaProperty.Register<TextBoxProperties, double>(nameof(VDescriptionFontSize), 28);
    public static readonly StyledProperty<FontWeight> VDescriptionFontWeightProperty = AvaloniaProperty.Register<TextBoxProperties, FontWeight>(nameof(VDescriptionFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<Thickness> VTextBoxPaddingProperty = AvaloniaProperty.Register<TextBoxProperties, Thickness>(nameof(VTextBoxPadding));
    public static readonly StyledProperty<TextAlignment> VTextBoxTextAlignmentProperty = AvaloniaProperty.Register<TextBoxProperties, TextAlignment>(nameof(VTextBoxTextAlignment), TextAlignment.Center);
    public static readonly StyledProperty<IBrush?> VTextForegroundProperty = AvaloniaProperty.Register<TextBoxProperties, IBrush?>(nameof(VTextForeground), Brushes.White);
    public static readonly StyledProperty<IBrush?> VTextForegroundFocusProperty = AvaloniaProperty.Register<TextBoxProperties, IBrush?>(nameof(VTextForegroundFocus), Brushes.White);
    public static readonly StyledProperty<string?> VTextWatermarkProperty = AvaloniaProperty.Register<TextBoxProperties, string?>(nameof(VTextWatermark));
    public static readonly StyledProperty<int> VMaxLengthProperty = AvaloniaProperty.Register<TextBoxProperties, int>(nameof(VMaxLength));

    public IBrush? VBackground { get => GetValue(VBackgroundProperty); set => SetValue(VBackgroundProperty, value); }
    public IBrush? VBorderBrush { get => GetValue(VBorderBrushProperty); set => SetValue(VBorderBrushProperty, value); }
    public IBrush? VBorderBrushFocus { get => GetValue(VBorderBrushFocusProperty); set => SetValue(VBorderBrushFocusProperty, value); }
    public Thickness VBorderThickness { get => GetValue(VBorderThicknessProperty); set => SetValue(VBorderThicknessProperty, value); }
    public Thickness VBorderThicknessFocus { get => GetValue(VBorderThicknessFocusProperty); set => SetValue(VBorderThicknessFocusProperty, value); }
    public double VContentFontSize { get => GetValue(VContentFontSizeProperty); set => SetValue(VContentFontSizeProperty, value); }
    public FontWeight VContentFontWeight { get => GetValue(VContentFontWeightProperty); set => SetValue(VContentFontWeightProperty, value); }
    /// <summary>The typed text's font size (same as VContentFontSize).</summary>
    public double VTextFontSize { get => VContentFontSize; set => VContentFontSize = value; }
    public CornerRadius VCornerRadius { get => GetValue(VCornerRadiusProperty); set => SetValue(VCornerRadiusProperty, value); }
    public double VHeight { get => GetValue(VHeightProperty); set => SetValue(VHeightProperty, value); }
    public double VWidth { get => GetValue(VWidthProperty); set => SetValue(VWidthProperty, value); }
    public bool VIsDescriptionVisible { get => GetValue(VIsDescriptionVisibleProperty); set => SetValue(VIsDescriptionVisibleProperty, value); }
    public string? VDescriptionText { get => GetValue(VDescriptionTextProperty); set => SetValue(VDescriptionTextProperty, value); }
    public double VDescriptionFontSize { get => GetValue(VDescriptionFontSizeProperty); set => SetValue(VDescriptionFontSizeProperty, value); }
    public FontWeight VDescriptionFontWeight { get => GetValue(VDescriptionFontWeightProperty); set => SetValue(VDescriptionFontWeightProperty, value); }
    public Thickness VTextBoxPadding { get => GetValue(VTextBoxPaddingProperty); set => SetValue(VTextBoxPaddingProperty, value); }
    public TextAlignment VTextBoxTextAlignment { get => GetValue(VTextBoxTextAlignmentProperty); set => SetValue(VTextBoxTextAlignmentProperty, value); }
    public IBrush? VTextForeground { get => GetValue(VTextForegroundProperty); set => SetValue(VTextForegroundProperty, value); }
    public IBrush? VTextForegroundFocus { get => GetValue(VTextForegroundFocusProperty); set => SetValue(VTextForegroundFocusProperty, value); }
    public string? VTextWatermark { get => GetValue(VTextWatermarkProperty); set => SetValue(VTextWatermarkProperty, value); }
    public int VMaxLength { get => GetValue(VMaxLengthProperty); set => SetValue(VMaxLengthProperty, value); }

    protected TextBox? CaixaDeTexto { get; private set; }

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);
        if (CaixaDeTexto != null) CaixaDeTexto.TextChanged -= TextoMudou;
        CaixaDeTexto = e.NameScope.Find<TextBox>("PART_TextBox");
        if (CaixaDeTexto == null) return;
        CaixaDeTexto.Text = TextoAtual();
        CaixaDeTexto.TextChanged += TextoMudou;
    }

    private void TextoMudou(object? sender, TextChangedEventArgs e) => AoDigitar(CaixaDeTexto!.Text ?? "");

    /// <summary>The text to show for the current value.</summary>
    protected abstract string? TextoAtual();

    /// <summary>Takes what the user typed.</summary>
    protected abstract void AoDigitar(string texto);

    /// <summary>Shows the current value, unless the box already shows it.</summary>
    protected void MostrarValor()
    {
        var texto = TextoAtual();
        if (CaixaDeTexto != null && CaixaDeTexto.Text != texto) CaixaDeTexto.Text = texto;
    }
}
