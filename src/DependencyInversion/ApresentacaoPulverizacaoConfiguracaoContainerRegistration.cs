/*
 * Supplies five type registrations to the ImmutableContainerBuilder base through its constructor.
 * Each of them is created with CreateTransient, and the base builder receives them as one
 * sequence.
 */
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.DependencyInversion;

public class ApresentacaoPulverizacaoConfiguracaoContainerRegistration : ImmutableContainerBuilder
{
    public ApresentacaoPulverizacaoConfiguracaoContainerRegistration() : base(GetRegistrations())
    {
    }
    
    /// <summary>
    /// As an iterator, this sequence is produced only when the base builder enumerates it, and it
    /// yields the entries in the order listed here.
    /// </summary>
    private static IEnumerable<Infraestrutura.Dependency.ContainerRegistration> GetRegistrations()
    {
        yield return ImmutableContainerBuilder.CreateTransient<ApresentacaoConfiguracaoControladorFluxoIncremental>();
        yield return ImmutableContainerBuilder.CreateTransient<ApresentacaoConfiguracaoDoOperador>();
        yield return ImmutableContainerBuilder.CreateTransient<ApresentacaoConfiguracaoDoOperadorAvancado>();
        yield return ImmutableContainerBuilder.CreateTransient<ApresentacaoSimularVelocidade>();
        yield return ImmutableContainerBuilder.CreateTransient<ApresentacaoTesteDeCalibracao>();
    }
}
