using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Solribex.Mathematics.Model.Dimensions.Mass;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;

public class ConverterKgToString : IValueConverter
{
    /// <summary>
    /// Metodo para converter um valor em quilogramas para texto
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value == null) return string.Empty;

        // Values that are not Kilogram pass through unchanged.
        if (value is not Kilogram kilos) return value;

        return kilos.Value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Método para converter uma string para quilogramas
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Null, non-string and empty input all become zero kilograms rather than a binding error.
        if (value is not string str || string.IsNullOrEmpty(str))
        {
            return Kilogram.Zero;
        }

        // Parsed as invariant text, the form Convert writes, whatever the thread culture.
        if (float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out var kilos))
        {
            return new Kilogram(kilos);
        }
        // Unparseable text also falls back to zero.
        return Kilogram.Zero;
    }
}
