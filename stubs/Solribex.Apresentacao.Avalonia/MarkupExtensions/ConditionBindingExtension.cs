// Stand-in for the maker's control library: a binding on a bool path, "!" negating it.
using Avalonia.Data;

namespace Solribex.Apresentacao.Avalonia.MarkupExtensions;

public class ConditionBindingExtension
{
    public ConditionBindingExtension(string path) => Path = path;

    public string Path { get; set; }

    public IBinding ProvideValue(IServiceProvider serviceProvider) => new Binding(Path);
}
