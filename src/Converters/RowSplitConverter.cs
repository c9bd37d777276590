using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;

/// <summary>
/// Splits the section labels of the footer into rows: as many rows as needed so that no row holds
/// more than <see cref="SecoesPorLinha"/> labels.
/// </summary>
public class RowSplitConverter : IValueConverter
{
    public const int SecoesPorLinha = 9;

    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is int secoes && secoes > SecoesPorLinha ? (secoes + SecoesPorLinha - 1) / SecoesPorLinha : 1;

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
