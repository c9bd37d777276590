/*
 * Builds a dependency container for the H-bridge configuration presentation: the base receives one
 * nested immutable builder whose registrations pair a singleton exposed through its abstractions
 * with a transient.
 */
using System.Collections.Generic;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.PonteH;

namespace Solribex.Maquina.Controladores.GuideConfiguracao.Apresentacao.DependencyInversion
{
    public class ApresentacaoPulverizacaoConfiguracaoContainerBuilder : ImmutableContainerBuilder
    {
        public ApresentacaoPulverizacaoConfiguracaoContainerBuilder() : base(GetBuilders())
        { }

        private static IEnumerable<ContainerBuilder> GetBuilders()
        {
            yield return new ImmutableContainerBuilder(GetRegistrations());
        }

        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // Ponte H
            yield return CreateSingleton<ApresentacaoConfiguracoesDoFluxometro>().WithAbstractions();            
            // Registered as transient, so each resolution yields a new instance, whereas the
            // flowmeter settings above stay shared.
            yield return CreateTransient<ApresentacaoTesteDeCalibracao>();
        }
    }
}
