// Stand-in for the maker's control library: the screens' base user controls with their presentation model.
namespace Solribex.Apresentacao.Avalonia.Preview;

public class UserControl : global::Avalonia.Controls.UserControl
{
    /// <summary>Set by the program start to resolve presentation models from its container.</summary>
    public static Func<Type, object?>? ProvedorDeModelos { get; set; }

    protected override Type StyleKeyOverride => typeof(global::Avalonia.Controls.UserControl);

    protected virtual void InitializeComponent() { }

    /// <summary>The texts already come from the resources of the current UI culture: nothing more to set up.</summary>
    public void InicializarTradutor() { }
}

public class UserControl<TModelo> : UserControl where TModelo : class
{
    public UserControl()
    {
        ModeloApresentacao = (TModelo)(ProvedorDeModelos?.Invoke(typeof(TModelo)) ?? Activator.CreateInstance(typeof(TModelo))!);
        DataContext = ModeloApresentacao;
    }

    public TModelo ModeloApresentacao { get; }
}

public class UserControl<TModelo, TEntrada> : UserControl<TModelo> where TModelo : class { }

public class UserControl<TModelo, TEntrada, TSaida> : UserControl<TModelo, TEntrada> where TModelo : class { }

/// <summary>The screens' "no arguments" type.</summary>
public sealed class NulaArgumentosModelos { }
