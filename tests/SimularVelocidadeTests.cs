/*
 * Exercises the speed-simulation screen: setting a target dose, stepping the simulated speed,
 * starting and stopping the spray, toggling sections and a manual-flow mode. Each test checks both
 * the electronics state and what the screen shows. The helpers find controls by traits rather than
 * names: button text and position, a label's grid cell, the real-dose text's font size, and the
 * labels inside the one ItemsControl.
 */
using System.Globalization;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.Velocimetros;
using Xunit;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

public class SimularVelocidadeTests
{
    private const string Tela = "ApresentacaoSimularVelocidade";

    /// <summary>
    /// Buttons with the same text are taken in tree order. Index 0 is the speed pair and index 1
    /// the manual-flow pair, as the tests use them.
    /// </summary>
    private static VButton Ajuste(Ambiente a, string texto, int qual = 0) => a.Controles.OfType<VButton>().Where(b => b.VText == texto).ElementAt(qual);

    /// <summary>
    /// Single throws unless exactly one label with class simulacao sits in column 1 of the given
    /// row. Row 3 holds the active width and row 4 the flow.
    /// </summary>
    private static string? Leitura(Ambiente a, int linha) => a.Controles.OfType<Label>()
        .Single(l => l.Classes.Contains("simulacao") && Grid.GetColumn(l) == 1 && Grid.GetRow(l) == linha).Content as string;

    /// <summary>
    /// The real-dose text is the only TextBlock with font size 120.
    /// </summary>
    private static TextBlock DoseReal(Ambiente a) => a.Controles.OfType<TextBlock>().Single(t => t.FontSize == 120);

    /// <summary>
    /// Checks the same colour on the real-dose text and on the border around it.
    /// </summary>
    private static void CorDoErro(Ambiente a, string cor)
    {
        Assert.Equal(Color.Parse(cor), ((ISolidColorBrush)DoseReal(a).Foreground!).Color);
        Assert.Equal(Color.Parse(cor), ((ISolidColorBrush)((Border)DoseReal(a).Parent!).BorderBrush!).Color);
    }

    private static List<Label> Secoes(Ambiente a) => a.Controles.OfType<ItemsControl>().Single().GetVisualDescendants().OfType<Label>().ToList();

    private static string F(float valor, string formato) => valor.ToString(formato, CultureInfo.CurrentCulture);

    [AvaloniaFact]
    public void Dose_e_velocidade_definidas_a_simulacao_pulveriza_como_o_controlador_calcula()
    {
        var a = Ambiente.Abrir(Tela);
        var menos = Ajuste(a, "-");
        Assert.False(menos.IsEnabled);

        var dose = a.Controles.OfType<FloatNumericNullTextBox>().Single();
        // An empty dose leaves Definir disabled, so a dose has to be typed before it can be
        // applied.
        a.Digitar(dose, "");
        Assert.False(a.Botao("Definir").IsEnabled);
        a.Digitar(dose, "150");
        a.Clicar(a.Botao("Definir"));
        Assert.Equal(150f, a.Eletronica.DoseAlvoLHa);

        // Eleven presses up and one down must land the speed on 10, with the minus button enabled
        // by then.
        for (var i = 0; i < 11; i++) a.Clicar(Ajuste(a, "+"));
        a.Clicar(menos);
        Assert.True(menos.IsEnabled);
        Assert.Equal(10f, a.Eletronica.VelocidadeKmH);
        Assert.Equal(10f, a.Controles.OfType<BarGraphicSpeedometer>().Single().Speed);

        var iniciar = a.Controles.OfType<VStatusButton>().Single();
        a.Clicar(iniciar);
        Assert.True(a.Eletronica.EmOperacao);
        Assert.True(iniciar.VIsChecked);
        a.Avancar(60);

        var e = a.Eletronica;
        // With dose 150, speed 10 and the width of 18 read in the section test, the flow is 150 ×
        // 10 × 18 / 600 = 45.
        Assert.Equal(45f, e.VazaoLitrosPorMin);
        Assert.Equal(F(e.VazaoLitrosPorMin, "F2"), Leitura(a, 4));
        Assert.Equal("1955", Leitura(a, 2));
        Assert.Equal(F(e.DoseRealLitrosPorHec, "F2"), DoseReal(a).Text);
        CorDoErro(a, "#75CE27");

        // Five more speed steps raise the flow to 60, and the colour of the real dose changes.
        for (var i = 0; i < 5; i++) a.Clicar(Ajuste(a, "+"));
        Assert.Equal(60f, e.VazaoLitrosPorMin);
        Assert.Equal(F(e.DoseRealLitrosPorHec, "F2"), DoseReal(a).Text);
        CorDoErro(a, "#FF575D");

        a.Clicar(iniciar);
        Assert.False(a.Eletronica.EmOperacao);
        Assert.False(iniciar.VIsChecked);

        // The back button is picked as the only VButton with both an icon and a command.
        a.Clicar(a.Controles.OfType<VButton>().Single(b => b.VNormalIconOne != null && b.Command != null));
        Assert.True(a.Encerrado);
    }

    [AvaloniaFact]
    public void Toque_numa_secao_a_desliga_e_liga_e_a_largura_acompanha()
    {
        var a = Ambiente.Abrir(Tela);
        var secoes = Secoes(a);
        Assert.Equal(["1", "2", "3", "4", "5", "6"], secoes.Select(l => l.Content as string));
        Assert.All(secoes, l => Assert.True(l.Classes.Contains("success") && !l.Classes.Contains("danger")));
        // Six sections give a width of 18. Each section turned off removes 3, so the width goes
        // 18, 15, 12, and turning one back on returns it to 15.
        Assert.Equal("18", Leitura(a, 3));

        // The label list is built once and reused, so each click is checked on the same labels.
        a.Clicar(secoes[1]);
        Assert.Equal([true, false, true, true, true, true], a.Eletronica.SecoesLigadas);
        Assert.True(secoes[1].Classes.Contains("danger") && !secoes[1].Classes.Contains("success"));
        Assert.Equal("15", Leitura(a, 3));

        a.Clicar(secoes[3]);
        Assert.Equal([true, false, true, false, true, true], a.Eletronica.SecoesLigadas);
        Assert.Equal("12", Leitura(a, 3));

        a.Clicar(secoes[1]);
        Assert.Equal([true, true, true, false, true, true], a.Eletronica.SecoesLigadas);
        Assert.True(secoes[1].Classes.Contains("success") && !secoes[1].Classes.Contains("danger"));
        Assert.Equal("15", Leitura(a, 3));
    }

    [AvaloniaFact]
    public void Modo_manual_liga_e_desliga_com_o_botao_e_a_vazao_segue_o_mais_e_menos()
    {
        var a = Ambiente.Abrir(Tela);
        var manual = a.Controles.OfType<VToggleButton>().Single();
        var dose = a.Controles.OfType<FloatNumericNullTextBox>().Single();
        // The manual-flow plus stays disabled until manual mode is on.
        Assert.False(Ajuste(a, "+", 1).IsEnabled);

        a.Clicar(manual);
        Assert.True(manual.IsChecked);
        Assert.False(dose.IsEnabled);
        Assert.Equal(0f, a.Eletronica.VazaoManualLpm);
        // Manual flow starts at 0, and three steps up and one down leave it at 2.
        for (var i = 0; i < 3; i++) a.Clicar(Ajuste(a, "+", 1));
        a.Clicar(Ajuste(a, "-", 1));
        Assert.Equal(2f, a.Eletronica.VazaoManualLpm);

        // With manual mode on, starting the spray sets the flow to the manual 2 rather than one
        // worked out from dose and speed.
        a.Clicar(Ajuste(a, "+"));
        a.Clicar(a.Controles.OfType<VStatusButton>().Single());
        Assert.Equal(2f, a.Eletronica.VazaoLitrosPorMin);
        Assert.Equal(F(2, "F2"), Leitura(a, 4));

        a.Clicar(manual);
        Assert.False(manual.IsChecked);
        Assert.True(dose.IsEnabled);
        // Turning manual mode off clears the manual flow to null and re-enables the dose field.
        Assert.Null(a.Eletronica.VazaoManualLpm);
        Assert.False(Ajuste(a, "+", 1).IsEnabled);
    }
}
