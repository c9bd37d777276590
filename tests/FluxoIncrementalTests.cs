using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.CheckBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Xunit;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

public class FluxoIncrementalTests
{
    private const string Tela = "ApresentacaoConfiguracaoControladorFluxoIncremental";

    /// <summary>What the boxes show, in screen order: PID filter, VCOM filter, automatic incremental flow.</summary>
    private static bool[] Caixas(Ambiente a) => [.. a.Controles.OfType<VCheckBoxWithText>().Select(c => c.VIsChecked)];

    /// <summary>
    /// Taps the box itself near its corner, as a person does: two quick taps on one box come as a
    /// tap and a double tap.
    /// </summary>
    private static void Tocar(Ambiente a, int indice)
    {
        var caixa = a.Controles.OfType<VCheckBoxWithText>().ElementAt(indice).GetVisualDescendants().OfType<CheckBox>().First();
        var ponto = caixa.TranslatePoint(new Point(6, 6), a.Janela)!.Value;
        a.Janela.MouseDown(ponto, MouseButton.Left);
        a.Janela.MouseUp(ponto, MouseButton.Left);
        a.Atualizar();
    }

    private static Button BotaoDoPopUp(Ambiente a, string texto)
        => a.Controles.OfType<Button>().Where(b => b.IsEffectivelyVisible)
            .Last(b => b.GetVisualDescendants().OfType<TextBlock>().Any(t => t.Text == texto));

    private static bool[] Guardadas(Ambiente a)
    {
        var c = a.Eletronica.Ler();
        return [c.EnableLpf1, c.EnableLpf2, c.AddaEnable];
    }

    [AvaloniaFact]
    public void Toques_e_Salvar_guardam_as_bandeiras_no_controlador_e_abrem_o_pop_up_de_salvas()
    {
        var a = Ambiente.Abrir(Tela, conectado: true);
        Assert.Equal(Guardadas(a), Caixas(a));

        Tocar(a, 0);
        Tocar(a, 1);
        Tocar(a, 1);
        Tocar(a, 2);
        Assert.Equal([true, false, true], Caixas(a));

        a.Clicar(a.Botao("Salvar"));
        Assert.Equal([true, false, true], Guardadas(a));
        Assert.True(a.Achar<DialogHost>("PopUpCalibracao").IsOpen);
        Assert.Contains("As configurações foram salvas.", a.Textos);
        a.Clicar(BotaoDoPopUp(a, "Fechar"));
        Assert.False(a.Achar<DialogHost>("PopUpCalibracao").IsOpen);

        // A new screen shows what the controller now holds; Voltar leaves it.
        a.Navegador.Mostrar(a.Navegador.TelaPorNome(Tela), null);
        a.Atualizar();
        Assert.Equal([true, false, true], Caixas(a));
        a.Clicar(a.Botao("Voltar"));
        a.Clicar(a.Botao("Voltar"));
        Assert.True(a.Encerrado);
    }

    [AvaloniaFact]
    public void Sem_conexao_Salvar_nada_guarda_e_abre_o_pop_up_sem_comunicacao()
    {
        var a = Ambiente.Abrir(Tela, conectado: false);
        Tocar(a, 0);
        a.Clicar(a.Botao("Salvar"));

        Assert.Equal([false, false, false], Guardadas(a));
        Assert.False(a.Achar<DialogHost>("PopUpCalibracao").IsOpen);
        Assert.True(a.Achar<DialogHost>("PopUpSemComunicacao").IsOpen);
        a.Clicar(BotaoDoPopUp(a, "Fechar"));
        Assert.False(a.Achar<DialogHost>("PopUpSemComunicacao").IsOpen);
    }

    [AvaloniaFact]
    public void Restaurar_Nao_nada_muda_e_Sim_mostra_o_padrao_do_controlador()
    {
        var a = Ambiente.Abrir(Tela, conectado: true);
        var outras = a.Eletronica.Ler();
        (outras.EnableLpf1, outras.EnableLpf2, outras.AddaEnable) = (true, true, true);
        a.Eletronica.Salvar(outras);
        a.Navegador.Mostrar(a.Navegador.TelaPorNome(Tela), null);
        a.Atualizar();
        Assert.Equal([true, true, true], Caixas(a));
        var restaurar = a.Achar<DialogHost>("PopUpRestaurar");

        a.Clicar(a.Botao("Restaurar"));
        Assert.True(restaurar.IsOpen);
        a.Clicar(BotaoDoPopUp(a, "Não"));
        Assert.False(restaurar.IsOpen);
        Assert.Equal([true, true, true], Caixas(a));

        a.Clicar(a.Botao("Restaurar"));
        a.Clicar(BotaoDoPopUp(a, "Sim"));
        Assert.False(restaurar.IsOpen);
        var padrao = a.Eletronica.Padrao();
        Assert.Equal([padrao.EnableLpf1, padrao.EnableLpf2, padrao.AddaEnable], Caixas(a));
    }
}
