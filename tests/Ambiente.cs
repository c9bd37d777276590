using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Input;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Aplicativo;
using Solribex.Maquina.Controladores.Simulacao;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests.Ambiente))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

/// <summary>
/// The program as the start joins it, on the controller stand-in, in a headless 1280x800 window.
/// </summary>
public sealed class Ambiente
{
    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    public EletronicaSimulada Eletronica { get; }
    public Navegador Navegador { get; }
    public Window Janela { get; }
    public bool Encerrado { get; private set; }

    private Ambiente(string tela, bool conectado)
    {
        Eletronica = new EletronicaSimulada(conectado);
        Janela = new Window { Width = 1280, Height = 800 };
        Navegador = Composicao.Montar(Eletronica, Janela);
        Navegador.Encerrado += (_, _) => Encerrado = true;
        Janela.Show();
        Navegador.Mostrar(Navegador.TelaPorNome(tela), null);
        Atualizar();
    }

    public static Ambiente Abrir(string tela, bool conectado = true) => new(tela, conectado);

    public Control Tela => (Control)Janela.Content!;

    public void Atualizar()
    {
        Dispatcher.UIThread.RunJobs();
        Janela.UpdateLayout();
        Dispatcher.UIThread.RunJobs();
    }

    public void Avancar(double segundos)
    {
        Eletronica.Avancar(TimeSpan.FromSeconds(segundos));
        Atualizar();
    }

    private int cliques;

    /// <summary>
    /// A mouse click near the control's centre, as a person taps it; consecutive clicks land a few
    /// pixels apart so that two taps in a row are not taken for a double tap.
    /// </summary>
    public void Clicar(Control controle)
    {
        Atualizar();
        var deslocamento = cliques++ % 2 == 0 ? -5 : 5;
        var centro = controle.TranslatePoint(new Point(controle.Bounds.Width / 2 + deslocamento, controle.Bounds.Height / 2), Janela)
                     ?? throw new InvalidOperationException("controle fora da janela");
        Janela.MouseDown(centro, MouseButton.Left);
        Janela.MouseUp(centro, MouseButton.Left);
        Atualizar();
    }

    public void Digitar(Control campo, string texto)
    {
        var caixa = campo as TextBox ?? campo.GetVisualDescendants().OfType<TextBox>().First();
        caixa.Focus();
        caixa.SelectAll();
        Janela.KeyPressQwerty(PhysicalKey.Delete, RawInputModifiers.None);
        Janela.KeyTextInput(texto);
        Atualizar();
    }

    /// <summary>Every control in the window and its overlay, pop-up contents included.</summary>
    public IEnumerable<Control> Controles => Janela.GetVisualDescendants().OfType<Control>();

    public T Achar<T>(string nome) where T : Control
        => Controles.OfType<T>().FirstOrDefault(c => c.Name == nome)
           ?? Tela.GetLogicalDescendants().OfType<T>().First(c => c.Name == nome);

    /// <summary>The visible button, of any kind, that shows this text (inside a pop-up when given).</summary>
    public Button Botao(string texto, Control? dentro = null)
        => (dentro?.GetLogicalDescendants().OfType<Control>() ?? Controles).OfType<Button>().Where(b => b.IsEffectivelyVisible)
            .First(b => b.GetVisualDescendants().OfType<TextBlock>().Any(t => t.Text == texto));

    public IEnumerable<string> Textos
        => Controles.OfType<TextBlock>().Where(t => t.IsEffectivelyVisible).Select(t => t.Text ?? string.Empty)
            .Concat(Controles.OfType<TextBlock>().SelectMany(t => t.Inlines?.OfType<Avalonia.Controls.Documents.Run>() ?? []).Select(r => r.Text ?? string.Empty));
}
