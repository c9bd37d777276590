/*
 * Picks a status brush for a float: green when within ±5 inclusive, amber when within ±10, and red
 * beyond that or for any non-float value; converting back is not supported.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;

public class ConvertFloatToColor : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not float currentValue) return Brush.Parse("#FF575D");
        if (currentValue is >= -5 and <= 5) return Brush.Parse("#75CE27");
        // Only reached outside ±5, so 7.5 or -10 gives amber.
        if (currentValue is >= -10 and <= 10) return Brush.Parse("#ffc140");
        return Brush.Parse("#FF575D");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
