/*
 * Turns float or double values into text with a period decimal separator for display, and parses
 * edited text back into a number rounded to three places.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;
using Solribex.Apresentacao.Avalonia.Converters;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;

public class ConvertFloatToString : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null) return string.Empty;
        if (value is float v1)
        {
            string value1 = v1.ToString(Estaticos.CultureInfoUsa);
            // Any comma in the formatted text becomes a period, so the output uses a period
            // whatever separator the culture yields.
            if (value1.Contains(',', StringComparison.InvariantCulture))
            {
                value1 = value1.Replace(",",".", StringComparison.InvariantCulture);
            }
            return value1;
        }
        if (value is double v2)
        {
            string value2 = v2.ToString(Estaticos.CultureInfoUsa);
            if (value2.Contains(',', StringComparison.InvariantCulture))
            {
                value2 = value2.Replace(",", ".", StringComparison.InvariantCulture);
            }
            return value2;
        }

        // Values of other types pass through unchanged.
        return value;        
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null, non-string or empty input yields 0f, as does text that fails to parse.
        if (value is not string currentValue || string.IsNullOrEmpty(currentValue))
        {
            return 0f;
        }
        if (currentValue.Contains(',', StringComparison.InvariantCulture))
        {
            currentValue = currentValue.Replace(",", ".");
        }
        // Commas were turned into periods above, so "1,23456" parses as 1.23456 and rounds to
        // 1.235, returned as a decimal.
        if (decimal.TryParse(currentValue, NumberStyles.Float, Estaticos.CultureInfoUsa, out decimal valueConvert))
        {
            return decimal.Round(valueConvert, 3);
        }
        else
        {
            return 0f;
        }
    }
}
