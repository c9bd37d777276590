// Stand-in for the maker's control library: a button showing a text and/or an icon in its normal and pressed colours.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace Solribex.Apresentacao.Avalonia.Buttons;

public class VButton : Button
{
    public static readonly StyledProperty<string?> VTextProperty = AvaloniaProperty.Register<VButton, string?>(nameof(VText));
    public static readonly StyledProperty<CornerRadius> VCornerRadiusProperty = AvaloniaProperty.Register<VButton, CornerRadius>(nameof(VCornerRadius));
    public static readonly StyledProperty<Thickness> VBorderThicknessProperty = AvaloniaProperty.Register<VButton, Thickness>(nameof(VBorderThickness));
    public static readonly StyledProperty<Thickness> VPaddingProperty = AvaloniaProperty.Register<VButton, Thickness>(nameof(VPadding));
    public static readonly StyledProperty<IBrush?> VNormalBackgroundProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VNormalBackground), new ImmutableSolidColorBrush(0xFF5DE4FF));
    public static readonly StyledProperty<IBrush?> VNormalForegroundProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VNormalForeground), Brushes.Black);
    public static readonly StyledProperty<IBrush?> VNormalBorderBrushProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VNormalBorderBrush));
    public static readonly StyledProperty<IBrush?> VPressedBackgroundProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VPressedBackground), new ImmutableSolidColorBrush(0xFF43B6DB));
    public static readonly StyledProperty<IBrush?> VPressedForegroundProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VPressedForeground), Brushes.Black);
    public static readonly StyledProperty<IBrush?> VPressedBorderBrushProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VPressedBorderBrush));
    public static readonly StyledProperty<HorizontalAlignment> VTextHorizontalAlignmentProperty = AvaloniaProperty.Register<VButton, HorizontalAlignment>(nameof(VTextHorizontalAlignment), HorizontalAlignment.Center);
    public static readonly StyledProperty<VerticalAlignment> VTextVerticalAlignmentProperty = AvaloniaProperty.Register<VButton, VerticalAlignment>(nameof(VTextVerticalAlignment), VerticalAlignment.Center);
    public static readonly StyledProperty<Thickness> VTextMarginProperty = AvaloniaProperty.Register<VButton, Thickness>(nameof(VTextMargin));
    public static readonly StyledProperty<IBrush?> VIconNormalForegroundProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VIconNormalForeground), Brushes.Black);
    public static readonly StyledProperty<IBrush?> VIconPressedForegroundProperty = AvaloniaProperty.Register<VButton, IBrush?>(nameof(VIconPressedForeground), Brushes.Black);
    public static readonly StyledProperty<double> VIconOneWidthProperty = AvaloniaProperty.Register<VButton, double>(nameof(VIconOneWidth), double.NaN);
    public static readonly StyledProperty<double> VIconOneHeightProperty = AvaloniaProperty.Register<VButton, double>(nameof(VIconOneHeight), double.NaN);
    public static readonly StyledProperty<Thickness> VIconOneMarginProperty = AvaloniaProperty.Register<VButton, Thickness>(nameof(VIconOneMargin));
    public static readonly StyledProperty<HorizontalAlignment> VIconOneHorizontalAlignmentProperty = AvaloniaProperty.Register<VButton, HorizontalAlignment>(nameof(VIconOneHorizontalAlignment), HorizontalAlignment.Center);
    public static readonly StyledProperty<VerticalAlignment> VIconOneVerticalAlignmentProperty = AvaloniaProperty.Register<VButton, VerticalAlignment>(nameof(VIconOneVerticalAlignment), VerticalAlignment.Center);
    public static readonly StyledProperty<Geometry?> VNormalIconOneProperty = AvaloniaProperty.Register<VButton, Geometry?>(nameof(VNormalIconOne));
    public static readonly StyledProperty<Geometry?> VPressedIconOneProperty = AvaloniaProperty.Register<VButton, Geometry?>(nameof(VPressedIconOne));

    public string? VText { get => GetValue(VTextProperty); set => SetValue(VTextProperty, value); }
    /// <summary>The text's font size and weight are the button's FontSize and FontWeight.</summary>
    public double VFontSize { get => FontSize; set => FontSize = value; }
    public FontWeight VFontWeight { get => FontWeight; set => FontWeight = value; }
    public CornerRadius VCornerRadius { get => GetValue(VCornerRadiusProperty); set => SetValue(VCornerRadiusProperty, value); }
    public Thickness VBorderThickness { get => GetValue(VBorderThicknessProperty); set => SetValue(VBorderThicknessProperty, value); }
    public Thickness VPadding { get => GetValue(VPaddingProperty); set => SetValue(VPaddingProperty, value); }
    public IBrush? VNormalBackground { get => GetValue(VNormalBackgroundProperty); set => SetValue(VNormalBackgroundProperty, value); }
    public IBrush? VNormalForeground { get => GetValue(VNormalForegroundProperty); set => SetValue(VNormalForegroundProperty, value); }
    public IBrush? VNormalBorderBrush { get => GetValue(VNormalBorderBrushProperty); set => SetValue(VNormalBorderBrushProperty, value); }
    public IBrush? VPressedBackground { get => GetValue(VPressedBackgroundProperty); set => SetValue(VPressedBackgroundProperty, value); }
    public IBrush? VPressedForeground { get => GetValue(VPressedForegroundProperty); set => SetValue(VPressedForegroundProperty, value); }
    public IBrush? VPressedBorderBrush { get => GetValue(VPressedBorderBrushProperty); set => SetValue(VPressedBorderBrushProperty, value); }
    public HorizontalAlignment VTextHorizontalAlignment { get => GetValue(VTextHorizontalAlignmentProperty); set => SetValue(VTextHorizontalAlignmentProperty, value); }
    public VerticalAlignment VTextVerticalAlignment { get => GetValue(VTextVerticalAlignmentProperty); set => SetValue(VTextVerticalAlignmentProperty, value); }
    public Thickness VTextMargin { get => GetValue(VTextMarginProperty); set => SetValue(VTextMarginProperty, value); }
    public IBrush? VIconNormalForeground { get => GetValue(VIconNormalForegroundProperty); set => SetValue(VIconNormalForegroundProperty, value); }
    public IBrush? VIconPressedForeground { get => GetValue(VIconPressedForegroundProperty); set => SetValue(VIconPressedForegroundProperty, value); }
    public double VIconOneWidth { get => GetValue(VIconOneWidthProperty); set => SetValue(VIconOneWidthProperty, value); }
    public double VIconOneHeight { get => GetValue(VIconOneHeightProperty); set => SetValue(VIconOneHeightProperty, value); }
    public Thickness VIconOneMargin { get => GetValue(VIconOneMarginProperty); set => SetValue(VIconOneMarginProperty, value); }
    public HorizontalAlignment VIconOneHorizontalAlignment { get => GetValue(VIconOneHorizontalAlignmentProperty); set => SetValue(VIconOneHorizontalAlignmentProperty, value); }
    public VerticalAlignment VIconOneVerticalAlignment { get => GetValue(VIconOneVerticalAlignmentProperty); set => SetValue(VIconOneVerticalAlignmentProperty, value); }
    public Geometry? VNormalIconOne { get => GetValue(VNormalIconOneProperty); set => SetValue(VNormalIconOneProperty, value); }
    public Geometry? VPressedIconOne { get => GetValue(VPressedIconOneProperty); set => SetValue(VPressedIconOneProperty, value); }

    /// <summary>Registers VButton's look properties on another button drawn by the same template.</summary>
    internal static void Partilhar(Type tipo)
    {
        foreach (var p in AvaloniaPropertyRegistry.Instance.GetRegistered(typeof(VButton)).Where(p => p.OwnerType == typeof(VButton)).ToList())
            AvaloniaPropertyRegistry.Instance.Register(tipo, p);
    }
}
