/*
 * Avalonia application for the configuration module, running against simulated electronics.
 * Initialize sets the dark theme and styles. On desktop startup it creates the simulation, the
 * window and the navigation, shows the screen named in the arguments or the default one, and
 * drives the simulation with a timer.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Styling;
using Avalonia.Themes.Fluent;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia;
using Solribex.Maquina.Controladores.Simulacao;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Aplicativo;

/// <summary>
/// Starts the module: the controller setting comes from CONTROLADOR_CONECTADO ("0" = no
/// communication) and the first screen from the first argument (default: the operator settings).
/// </summary>
public class App : Application
{
    public const string TelaPadrao = "ApresentacaoConfiguracaoDoOperador";

    public override void Initialize()
    {
        RequestedThemeVariant = ThemeVariant.Dark;
        Styles.Add(new FluentTheme());
        Styles.Add(new TemaSolribex());
    }

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            // Any value other than "0", including an unset variable, starts the simulation as
            // connected.
            var eletronica = new EletronicaSimulada(Environment.GetEnvironmentVariable("CONTROLADOR_CONECTADO") != "0");
            var janela = new Window { Width = 1280, Height = 800, CanResize = false, Title = "Configuração" };
            var navegador = Composicao.Montar(eletronica, janela);
            // Going back from the first screen raises Encerrado, which shuts the application down.
            navegador.Encerrado += (_, _) => desktop.Shutdown();
            // TelaPorNome throws for an unknown name, so a wrong argument stops startup.
            navegador.Mostrar(navegador.TelaPorNome(desktop.Args is [var nome, ..] ? nome : TelaPadrao), null);

            var intervalo = TimeSpan.FromMilliseconds(250);
            // Every 250 ms the simulation is advanced by the same span, so simulated time follows
            // the timer ticks; the timer runs on the UI thread, so Atualizado handlers update
            // bound properties there.
            new DispatcherTimer(intervalo, DispatcherPriority.Background, (_, _) => eletronica.Avancar(intervalo)).Start();
            desktop.MainWindow = janela;
        }
        base.OnFrameworkInitializationCompleted();
    }
}
