// Stand-in for the maker's container library: registrations are handed on to
// Microsoft.Extensions.DependencyInjection.
using Microsoft.Extensions.DependencyInjection;

namespace Solribex.Infraestrutura.Dependency;

public abstract class ContainerBuilder
{
    public abstract IServiceCollection Registrar(IServiceCollection servicos);

    public IServiceProvider Build() => Registrar(new ServiceCollection()).BuildServiceProvider();
}

public class ImmutableContainerBuilder : ContainerBuilder
{
    private readonly IReadOnlyList<ContainerRegistration> registros;
    private readonly IReadOnlyList<ContainerBuilder> construtores;

    public ImmutableContainerBuilder(IEnumerable<ContainerRegistration> registros)
    {
        this.registros = registros.ToList();
        construtores = [];
    }

    public ImmutableContainerBuilder(IEnumerable<ContainerBuilder> construtores)
    {
        registros = [];
        this.construtores = construtores.ToList();
    }

    public override IServiceCollection Registrar(IServiceCollection servicos)
    {
        foreach (var construtor in construtores)
            construtor.Registrar(servicos);
        foreach (var registro in registros)
            registro.Registrar(servicos);
        return servicos;
    }

    public static ContainerRegistration CreateTransient<T>() where T : class
        => new(typeof(T), ServiceLifetime.Transient);

    public static ContainerRegistration CreateSingleton<T>() where T : class
        => new(typeof(T), ServiceLifetime.Singleton);
}

public sealed class ContainerRegistration(Type tipo, ServiceLifetime tempoDeVida)
{
    private bool comAbstracoes;

    /// <summary>
    /// Also registers the type under every interface it implements, each resolving to the same
    /// registration of the type itself.
    /// </summary>
    public ContainerRegistration WithAbstractions()
    {
        comAbstracoes = true;
        return this;
    }

    internal void Registrar(IServiceCollection servicos)
    {
        servicos.Add(new ServiceDescriptor(tipo, tipo, tempoDeVida));
        if (!comAbstracoes) return;
        foreach (var abstracao in tipo.GetInterfaces())
            servicos.Add(new ServiceDescriptor(abstracao, provedor => provedor.GetRequiredService(tipo), tempoDeVida));
    }
}
