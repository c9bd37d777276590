// Stand-in for the maker's control library: shared static values of the converters.
using System.Globalization;

namespace Solribex.Apresentacao.Avalonia.Converters;

public static class Estaticos
{
    public static CultureInfo CultureInfoUsa { get; } = CultureInfo.GetCultureInfo("en-US");
}
