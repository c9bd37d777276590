using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;

/// <summary>
/// Margin of the footer's section list: clear of the two 120 px footer buttons (30 px from each
/// side) and, with a single row, level with their bottom; more rows use the footer's height.
/// </summary>
public class MarginSplitConverter : IValueConverter
{
    public const double MargemLateral = 150;

    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var linhas = (int)new RowSplitConverter().Convert(value, typeof(int), null, culture);
        return new Thickness(MargemLateral, 0, MargemLateral, linhas > 1 ? 10 : 40);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
