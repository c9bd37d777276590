// Stand-in for the maker's control library: a start/stop button whose checked look follows VIsChecked (it never toggles it itself).
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace Solribex.Apresentacao.Avalonia.Buttons;

public class VStatusButton : Button
{
    public static readonly StyledProperty<bool> VIsCheckedProperty = AvaloniaProperty.Register<VStatusButton, bool>(nameof(VIsChecked));
    public static readonly StyledProperty<IBrush?> VCheckedBackground1Property = AvaloniaProperty.Register<VStatusButton, IBrush?>(nameof(VCheckedBackground1), new ImmutableSolidColorBrush(0xFF76FD9E));
    public static readonly StyledProperty<double> VIconWidthProperty = AvaloniaProperty.Register<VStatusButton, double>(nameof(VIconWidth), double.NaN);
    public static readonly StyledProperty<double> VIconHeightProperty = AvaloniaProperty.Register<VStatusButton, double>(nameof(VIconHeight), double.NaN);

    public bool VIsChecked { get => GetValue(VIsCheckedProperty); set => SetValue(VIsCheckedProperty, value); }
    public IBrush? VCheckedBackground1 { get => GetValue(VCheckedBackground1Property); set => SetValue(VCheckedBackground1Property, value); }
    public double VIconWidth { get => GetValue(VIconWidthProperty); set => SetValue(VIconWidthProperty, value); }
    public double VIconHeight { get => GetValue(VIconHeightProperty); set => SetValue(VIconHeightProperty, value); }
}
