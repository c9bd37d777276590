// Stand-in for the maker's control library: a speedometer of bars filled in proportion to Speed/MaxSpeed, with the speed in km/h.
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace Solribex.Apresentacao.Avalonia.Velocimetros;

public class BarGraphicSpeedometer : Control
{
    private const int Barras = 10;
    private static readonly IBrush Cheia = new ImmutableSolidColorBrush(0xFF5DE4FF);
    private static readonly IBrush Vazia = new ImmutableSolidColorBrush(0xFF2A3A40);

    public static readonly StyledProperty<float> SpeedProperty = AvaloniaProperty.Register<BarGraphicSpeedometer, float>(nameof(Speed));
    public static readonly StyledProperty<float> MaxSpeedProperty = AvaloniaProperty.Register<BarGraphicSpeedometer, float>(nameof(MaxSpeed), 40f);

    static BarGraphicSpeedometer() => AffectsRender<BarGraphicSpeedometer>(SpeedProperty, MaxSpeedProperty);

    public float Speed { get => GetValue(SpeedProperty); set => SetValue(SpeedProperty, value); }
    public float MaxSpeed { get => GetValue(MaxSpeedProperty); set => SetValue(MaxSpeedProperty, value); }

    protected override Size MeasureOverride(Size disponivel) =>
        new(double.IsInfinity(disponivel.Width) ? 200 : disponivel.Width, double.IsInfinity(disponivel.Height) ? 120 : disponivel.Height);

    public override void Render(DrawingContext contexto)
    {
        double largura = Bounds.Width, altura = Bounds.Height * 0.55, passo = largura / Barras;
        var fracao = MaxSpeed > 0 ? Math.Clamp(Speed / MaxSpeed, 0f, 1f) : 0f;
        var cheias = (int)Math.Round(fracao * Barras);
        for (var i = 0; i < Barras; i++)
        {
            var h = altura * (i + 1) / Barras;
            contexto.FillRectangle(i < cheias ? Cheia : Vazia, new Rect(i * passo + 2, altura - h, passo - 4, h), 2);
        }
        var texto = new FormattedText(Speed.ToString("F1", CultureInfo.InvariantCulture) + " km/h", CultureInfo.InvariantCulture,
            FlowDirection.LeftToRight, Typeface.Default, Math.Max(12, Bounds.Height * 0.28), Brushes.White);
        contexto.DrawText(texto, new Point((largura - texto.Width) / 2, altura + (Bounds.Height - altura - texto.Height) / 2));
    }
}
