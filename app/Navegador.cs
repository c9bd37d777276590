using Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Aplicativo;

/// <summary>
/// Shows one registered screen at a time in the window. A screen opened over another gives its
/// output back to the one that opened it; going back from the first screen ends the program.
/// </summary>
public sealed class Navegador(ContentControl janela, IReadOnlyList<Type> telas) : INavegacao
{
    private readonly Stack<(Control Tela, TaskCompletionSource<object?> Saida)> pilha = new();

    public IServiceProvider Provedor { get; set; } = null!;

    public IReadOnlyList<Type> Telas => telas;

    public event EventHandler? Encerrado;

    public Type TelaPorNome(string nome)
        => telas.FirstOrDefault(t => t.Name == nome || t.FullName!.EndsWith("." + nome))
           ?? throw new ArgumentException($"Tela desconhecida: {nome}. Telas: {string.Join(", ", telas.Select(t => t.Name))}");

    public Task<object?> Mostrar(Type tipoTela, object? entrada)
    {
        var tela = (Control)Provedor.GetRequiredService(tipoTela);
        (tela.DataContext as ModeloApresentacaoBase)?.Receber(entrada);
        var saida = new TaskCompletionSource<object?>();
        pilha.Push((tela, saida));
        janela.Content = tela;
        return saida.Task;
    }

    public Task<object?> Abrir(Type modelo, object? entrada = null)
        => Mostrar(telas.First(t => t.GetProperty("ModeloApresentacao")?.PropertyType == modelo), entrada);

    public void Voltar(object? saida = null)
    {
        if (pilha.Count == 0) return;
        var (_, tarefa) = pilha.Pop();
        if (pilha.Count == 0)
        {
            janela.Content = null;
            Encerrado?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            janela.Content = pilha.Peek().Tela;
        }
        tarefa.TrySetResult(saida);
    }
}
