/*
 * Runs the calibration-test screen through a collection. A pop-up confirms the start, the
 * controller counts pulses for simulated seconds and is stopped, then the collected litres are
 * typed. Saving the new pulses-per-litre value goes through a second confirming pop-up.
 * ColetarEParar performs the collection and returns the environment with the count. The tests then
 * cover saving, invalid litres and leaving without saving.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Xunit;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

public class TesteDeCalibracaoTests
{
    /// <summary>Starts a collection, lets the controller pump for some seconds and stops it.</summary>
    private static (Ambiente a, long pulsos) ColetarEParar(double segundos = 10)
    {
        var a = Ambiente.Abrir("ApresentacaoTesteDeCalibracao");
        a.Clicar(a.Botao("Iniciar"));
        Assert.True(a.Achar<DialogHost>("IniciarTestePopup").IsOpen);
        a.Clicar(BotaoDoPopUp(a, "Iniciar"));
        Assert.False(a.Achar<DialogHost>("IniciarTestePopup").IsOpen);
        Assert.True(a.Eletronica.EmOperacao);
        a.Avancar(segundos);
        a.Clicar(a.Botao("Parar"));
        Assert.False(a.Eletronica.EmOperacao);
        return (a, a.Eletronica.PulsosContados);
    }

    /// <summary>A pop-up's button: the pop-ups sit above the screen, after it in the tree.</summary>
    private static Button BotaoDoPopUp(Ambiente a, string texto)
        => a.Controles.OfType<Button>().Where(b => b.IsEffectivelyVisible)
            .Last(b => b.GetVisualDescendants().OfType<TextBlock>().Any(t => t.Text == texto));

    /// <summary>
    /// The litres field is the first float field in the tree.
    /// </summary>
    private static void Litros(Ambiente a, string texto)
        => a.Digitar(a.Controles.OfType<FloatNumericNullTextBox>().First(), texto);

    [AvaloniaFact]
    public void Coleta_conta_pulsos_do_fluxo_e_salva_pulsos_por_litro_no_controlador()
    {
        var (a, pulsos) = ColetarEParar();
        var e = a.Eletronica;
        var atual = e.Ler().PulsosPorLitro;
        // Flow of the stand-in (dose x speed x width / 600 l/min) for 10 s at the current pulses per litre.
        Assert.True(pulsos > 0);
        // For example, dose 100, speed 6 and width 18 give 18 per minute, so 10 seconds move 3
        // litres. At 400 pulses per litre that is 1200 pulses, within half a pulse.
        Assert.Equal(e.DoseAlvoLHa * e.VelocidadeKmH * e.LarguraAtivaM / 600 * 10 / 60 * atual, pulsos, 0.5);
        Assert.Contains(pulsos.ToString(), a.Textos);
        Assert.False(a.Achar<Button>("BotaoPararTest").IsEnabled);
        Assert.True(a.Achar<Button>("BotaoSalvarTest").IsEnabled);

        Litros(a, "2");
        a.Clicar(a.Botao("Salvar"));
        // Saving first opens a confirmation, and Cancelar keeps the stored value.
        Assert.True(a.Achar<DialogHost>("ValorDiferentePopUp").IsOpen);
        a.Clicar(BotaoDoPopUp(a, "Cancelar"));
        Assert.Equal(atual, a.Eletronica.Ler().PulsosPorLitro);

        a.Clicar(a.Botao("Salvar"));
        a.Clicar(BotaoDoPopUp(a, "Salvar"));
        Assert.False(a.Achar<DialogHost>("ValorDiferentePopUp").IsOpen);
        // Confirming stores the count over the litres, here the count divided by 2. It also
        // disables Salvar until another collection.
        Assert.Equal(pulsos / 2f, a.Eletronica.Ler().PulsosPorLitro, 2);
        Assert.False(a.Achar<Button>("BotaoSalvarTest").IsEnabled);

        // A second test on the same screen can be stopped again.
        a.Clicar(a.Botao("Iniciar"));
        a.Clicar(BotaoDoPopUp(a, "Iniciar"));
        Assert.True(a.Achar<Button>("BotaoPararTest").IsEnabled);
    }

    [AvaloniaFact]
    public void Litros_zero_negativos_ou_vazios_abrem_o_aviso_e_nao_salvam()
    {
        var (a, _) = ColetarEParar();
        var atual = a.Eletronica.Ler().PulsosPorLitro;
        // Zero, a negative value and an empty field each open the warning without reaching the
        // confirmation pop-up.
        foreach (var texto in new[] { "0", "-3", "" })
        {
            Litros(a, texto);
            a.Clicar(a.Botao("Salvar"));
            Assert.True(a.Achar<DialogHost>("ValorNegativoOuNuloPopUp").IsOpen);
            a.Clicar(BotaoDoPopUp(a, "Fechar"));
            Assert.False(a.Achar<DialogHost>("ValorNegativoOuNuloPopUp").IsOpen);
            Assert.False(a.Achar<DialogHost>("ValorDiferentePopUp").IsOpen);
        }
        Assert.Equal(atual, a.Eletronica.Ler().PulsosPorLitro);
    }

    [AvaloniaFact]
    public void Voltar_sem_salvar_pergunta_nao_sai_sem_salvar_e_salvar_salva_e_sai()
    {
        var (a, _) = ColetarEParar();
        var atual = a.Eletronica.Ler().PulsosPorLitro;
        Litros(a, "2");
        a.Clicar(a.Botao("Voltar"));
        Assert.True(a.Achar<DialogHost>("NaoSalvouPopUp").IsOpen);
        Assert.False(a.Encerrado);
        // Answering Não closes the screen and keeps the stored value.
        a.Clicar(BotaoDoPopUp(a, "Não"));
        Assert.True(a.Encerrado);
        Assert.Equal(atual, a.Eletronica.Ler().PulsosPorLitro);

        var (b, pulsos) = ColetarEParar();
        Litros(b, "2");
        b.Clicar(b.Botao("Voltar"));
        // Choosing Salvar from the unsaved question goes through the same confirmation as the
        // screen's Salvar before storing and leaving.
        b.Clicar(BotaoDoPopUp(b, "Salvar"));
        Assert.True(b.Achar<DialogHost>("ValorDiferentePopUp").IsOpen);
        b.Clicar(BotaoDoPopUp(b, "Salvar"));
        Assert.Equal(pulsos / 2f, b.Eletronica.Ler().PulsosPorLitro, 2);
        Assert.True(b.Encerrado);
    }
}
