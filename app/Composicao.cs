/*
 * Builds the service container from both registration classes. The non-abstract UserControl
 * subclasses among the registered services become the screens the navigator can show. The
 * electronics, the navigator and the H-bridge model are added as singletons and every concrete
 * presentation model as transient, so each screen gets a fresh model over the shared state. The
 * built provider then goes to both the navigator and the UserControl model factory.
 */
using Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Infraestrutura.Dependency;
using UserControl = Solribex.Apresentacao.Avalonia.Preview.UserControl;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.DependencyInversion;
using Solribex.Maquina.Controladores.GuideConfiguracao.Apresentacao.DependencyInversion;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Aplicativo;

/// <summary>
/// Builds the container from both registration classes, the presentation models and the
/// controller, and hands the screens' models on from it.
/// </summary>
public static class Composicao
{
    public static Navegador Montar(IEletronicaControlador eletronica, ContentControl janela)
    {
        var servicos = new ImmutableContainerBuilder(new ContainerBuilder[]
        {
            new ApresentacaoPulverizacaoConfiguracaoContainerRegistration(),
            new ApresentacaoPulverizacaoConfiguracaoContainerBuilder()
        }).Registrar(new ServiceCollection());

        // Distinct keeps a type registered more than once from appearing twice in the list.
        var telas = servicos.Select(s => s.ServiceType)
            .Where(t => t.IsSubclassOf(typeof(UserControl)) && !t.IsAbstract).Distinct().ToList();
        var navegador = new Navegador(janela, telas);

        servicos.AddSingleton(eletronica);
        servicos.AddSingleton<INavegacao>(navegador);
        servicos.AddSingleton<ModeloAplicacaoControladorPulverizacaoPonteH>();
        foreach (var modelo in typeof(ModeloApresentacaoBase).Assembly.GetTypes()
                     .Where(t => t.IsSubclassOf(typeof(ModeloApresentacaoBase)) && !t.IsAbstract))
            servicos.AddTransient(modelo);

        // The navigator is created before the provider exists, so this assignment must happen
        // before any screen is shown.
        navegador.Provedor = servicos.BuildServiceProvider();
        UserControl.ProvedorDeModelos = navegador.Provedor.GetService;
        return navegador;
    }
}
