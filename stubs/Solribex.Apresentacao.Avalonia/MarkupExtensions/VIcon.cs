// Stand-in for the maker's control library: attached icon of a Label (drawn by MonitorTheme).
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.MarkupExtensions;

public sealed class VIcon
{
    private VIcon() { }

    public static readonly AttachedProperty<Geometry?> IconProperty = AvaloniaProperty.RegisterAttached<VIcon, Control, Geometry?>("Icon");
    public static readonly AttachedProperty<double> WidthProperty = AvaloniaProperty.RegisterAttached<VIcon, Control, double>("Width", double.NaN);
    public static readonly AttachedProperty<double> HeightProperty = AvaloniaProperty.RegisterAttached<VIcon, Control, double>("Height", double.NaN);
    public static readonly AttachedProperty<Thickness> MarginProperty = AvaloniaProperty.RegisterAttached<VIcon, Control, Thickness>("Margin");
    /// <summary>Side of the content where the icon goes.</summary>
    public static readonly AttachedProperty<Dock> PositionProperty = AvaloniaProperty.RegisterAttached<VIcon, Control, Dock>("Position", Dock.Left);

    public static Geometry? GetIcon(Control c) => c.GetValue(IconProperty);
    public static void SetIcon(Control c, Geometry? v) => c.SetValue(IconProperty, v);
    public static double GetWidth(Control c) => c.GetValue(WidthProperty);
    public static void SetWidth(Control c, double v) => c.SetValue(WidthProperty, v);
    public static double GetHeight(Control c) => c.GetValue(HeightProperty);
    public static void SetHeight(Control c, double v) => c.SetValue(HeightProperty, v);
    public static Thickness GetMargin(Control c) => c.GetValue(MarginProperty);
    public static void SetMargin(Control c, Thickness v) => c.SetValue(MarginProperty, v);
    public static Dock GetPosition(Control c) => c.GetValue(PositionProperty);
    public static void SetPosition(Control c, Dock v) => c.SetValue(PositionProperty, v);
}
