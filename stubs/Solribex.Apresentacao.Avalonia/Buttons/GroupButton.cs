// Stand-in for the maker's control library: a radio-like toggle of a group (GroupName) with a text and an icon.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Buttons;

/// <summary>Drawn by VButton's template: its look properties are VButton's, the checked ones being VButton's pressed ones.</summary>
public class GroupButton : RadioButton
{
    static GroupButton() => VButton.Partilhar(typeof(GroupButton));

    public static readonly StyledProperty<string?> VTextProperty = VButton.VTextProperty;
    public static readonly StyledProperty<Geometry?> VNormalIconOneProperty = VButton.VNormalIconOneProperty;
    public static readonly StyledProperty<IBrush?> VPointeroverBackgroundColorProperty = AvaloniaProperty.Register<GroupButton, IBrush?>(nameof(VPointeroverBackgroundColor));
    public static readonly StyledProperty<IBrush?> VPointeroverTextForegroundProperty = AvaloniaProperty.Register<GroupButton, IBrush?>(nameof(VPointeroverTextForeground));

    public string? VText { get => GetValue(VTextProperty); set => SetValue(VTextProperty, value); }
    public Geometry? VNormalIconOne { get => GetValue(VNormalIconOneProperty); set => SetValue(VNormalIconOneProperty, value); }
    public double VFontSize { get => FontSize; set => FontSize = value; }
    public FontWeight VFontWeight { get => FontWeight; set => FontWeight = value; }
    public CornerRadius VCornerRadius { get => GetValue(VButton.VCornerRadiusProperty); set => SetValue(VButton.VCornerRadiusProperty, value); }
    public Thickness VBorderThickness { get => GetValue(VButton.VBorderThicknessProperty); set => SetValue(VButton.VBorderThicknessProperty, value); }
    public IBrush? VNormalBackground { get => GetValue(VButton.VNormalBackgroundProperty); set => SetValue(VButton.VNormalBackgroundProperty, value); }
    public IBrush? VNormalBorderBrush { get => GetValue(VButton.VNormalBorderBrushProperty); set => SetValue(VButton.VNormalBorderBrushProperty, value); }
    public IBrush? VTextForeground { get => GetValue(VButton.VNormalForegroundProperty); set => SetValue(VButton.VNormalForegroundProperty, value); }
    public IBrush? VIconNormalForeground { get => GetValue(VButton.VIconNormalForegroundProperty); set => SetValue(VButton.VIconNormalForegroundProperty, value); }
    public IBrush? VCheckedBackground { get => GetValue(VButton.VPressedBackgroundProperty); set => SetValue(VButton.VPressedBackgroundProperty, value); }
    public IBrush? VCheckedBorderBrush { get => GetValue(VButton.VPressedBorderBrushProperty); set => SetValue(VButton.VPressedBorderBrushProperty, value); }
    public IBrush? VCheckedTextForeground { get => GetValue(VButton.VPressedForegroundProperty); set => SetValue(VButton.VPressedForegroundProperty, value); }
    public IBrush? VCheckedIconForeground { get => GetValue(VButton.VIconPressedForegroundProperty); set => SetValue(VButton.VIconPressedForegroundProperty, value); }
    public IBrush? VPointeroverBackgroundColor { get => GetValue(VPointeroverBackgroundColorProperty); set => SetValue(VPointeroverBackgroundColorProperty, value); }
    public IBrush? VPointeroverTextForeground { get => GetValue(VPointeroverTextForegroundProperty); set => SetValue(VPointeroverTextForegroundProperty, value); }
    public double VIconOneWidth { get => GetValue(VButton.VIconOneWidthProperty); set => SetValue(VButton.VIconOneWidthProperty, value); }
    public double VIconOneHeight { get => GetValue(VButton.VIconOneHeightProperty); set => SetValue(VButton.VIconOneHeightProperty, value); }
    public Thickness VIconOneMargin { get => GetValue(VButton.VIconOneMarginProperty); set => SetValue(VButton.VIconOneMarginProperty, value); }
    public HorizontalAlignment VIconOneHorizontalAlignment { get => GetValue(VButton.VIconOneHorizontalAlignmentProperty); set => SetValue(VButton.VIconOneHorizontalAlignmentProperty, value); }
    public HorizontalAlignment VTextHorizontalAlignment { get => GetValue(VButton.VTextHorizontalAlignmentProperty); set => SetValue(VButton.VTextHorizontalAlignmentProperty, value); }
    public VerticalAlignment VTextVerticalAlignment { get => GetValue(VButton.VTextVerticalAlignmentProperty); set => SetValue(VButton.VTextVerticalAlignmentProperty, value); }
    public Thickness VTextMargin { get => GetValue(VButton.VTextMarginProperty); set => SetValue(VButton.VTextMarginProperty, value); }
}
