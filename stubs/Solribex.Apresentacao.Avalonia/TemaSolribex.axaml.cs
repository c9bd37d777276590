// Stand-in for the maker's control library: its theme (control templates and the resources the screens look up).
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace Solribex.Apresentacao.Avalonia;

/// <summary>Add after FluentTheme: <c>Styles.Add(new TemaSolribex())</c>.</summary>
public partial class TemaSolribex : Styles
{
    public TemaSolribex() => AvaloniaXamlLoader.Load(this);
}
