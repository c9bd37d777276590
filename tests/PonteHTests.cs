/*
 * Drives the H-bridge calibration screen and the flowmeter settings screen in a headless window
 * opened by Ambiente. The tests click and type as a user would, then check the state the
 * electronics object reports and the texts on screen. The H-bridge tests begin with IniciarTeste.
 * The chosen dose and a simulated speed then produce a flow, and a collected volume typed in turns
 * that flow into a new pulses-per-litre value on Save. Configuration is read with Ler before
 * acting, so later asserts compare against it.
 */
using System.Globalization;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;
using Xunit;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

public class PonteHTests
{
    /// <summary>
    /// The names are in the same order as Dose1, Dose2 and Dose3, so the position-wise comparisons
    /// below line up with the configuration.
    /// </summary>
    private static readonly string[] Doses = ["BotaoDoseUm", "BotaoDoseDois", "BotaoDoseTres"];

    /// <summary>Opens the H-bridge test and starts the controller with its switch.</summary>
    private static Ambiente IniciarTeste()
    {
        // The PonteH prefix tells this screen apart from the ModuloGeral screen, whose class has
        // the same name.
        var a = Ambiente.Abrir("PonteH.ApresentacaoTesteDeCalibracao");
        a.Clicar(a.Achar<ToggleSwitch>("PulvSwitch"));
        Assert.True(a.Eletronica.EmOperacao);
        Assert.Contains(PulvRecurso.OTesteDeCalibracaoEstaCarregando, a.Textos);
        a.Clicar(a.Botao(PulvRecurso.ConfigControlFluxoIncrementalPopupFechar));
        Assert.DoesNotContain(PulvRecurso.OTesteDeCalibracaoEstaCarregando, a.Textos);
        return a;
    }

    private static string Texto(float valor) => valor.ToString(CultureInfo.CurrentCulture);

    [AvaloniaFact]
    public void Teste_da_ponte_h_escolhe_dose_pulveriza_e_salva_pulsos_por_litro()
    {
        var a = IniciarTeste();
        var c = a.Eletronica.Ler();
        Assert.Equal([$"{c.Dose1:F0} l/ha", $"{c.Dose2:F0} l/ha", $"{c.Dose3:F0} l/ha"], Doses.Select(n => a.Achar<GroupButton>(n).VText));

        a.Clicar(a.Achar<GroupButton>("BotaoDoseDois"));
        a.Clicar(a.Achar<GroupButton>("BotaoDoseTres"));
        Assert.Equal([false, false, true], Doses.Select(n => a.Achar<GroupButton>(n).IsChecked));
        Assert.Equal(c.Dose3, a.Eletronica.DoseAlvoLHa);

        a.Digitar(a.Achar<FloatNumericNullTextBox>("VelocidadeSimuladaInput"), "5");
        a.Avancar(1);
        var vazao = a.Eletronica.VazaoLitrosPorMin;
        // Flow is dose times speed times active width over 600. For example, a dose of 100, speed
        // 5 and width 18 give 100 × 5 × 18 / 600 = 15.
        Assert.Equal(c.Dose3 * 5 * a.Eletronica.LarguraAtivaM / 600, vazao, 3);
        Assert.Contains(Texto(vazao), a.Textos);
        Assert.Contains(Texto(a.Eletronica.DoseRealLitrosPorHec), a.Textos);
        Assert.Contains(Texto(c.PulsosPorLitro), a.Textos);

        a.Digitar(a.Achar<FloatNumericNullTextBox>("ValorColetadoBicosINPUT"), "1.5");
        a.Clicar(a.Achar<VButton>("SaveButton"));
        // The new value scales the old one by the measured flow over the volume collected across
        // all nozzles. For example, 400 pulses per litre, a flow of 15 and 20 nozzles with 1.5
        // collected give 400 × 15 / 30 = 200.
        var novo = c.PulsosPorLitro * vazao / (1.5f * c.NumeroDeBicos);
        Assert.Equal(novo, a.Eletronica.Ler().PulsosPorLitro, 2);
        Assert.Contains(PulvRecurso.ConfigControlFluxoIncrementalPopupSalvas, a.Textos);
        Assert.Contains(Texto(a.Eletronica.Ler().PulsosPorLitro), a.Textos);
        a.Clicar(a.Botao(PulvRecurso.ConfigControlFluxoIncrementalPopupFechar));

        a.Clicar(a.Achar<ToggleSwitch>("PulvSwitch"));
        Assert.False(a.Eletronica.EmOperacao);
        a.Clicar(a.Botao(PulvRecurso.Voltar));
        Assert.True(a.Encerrado);
    }

    [AvaloniaFact]
    public void Sem_valor_coletado_nada_e_salvo_e_sair_sem_salvar_pergunta()
    {
        var a = IniciarTeste();
        var pulsos = a.Eletronica.Ler().PulsosPorLitro;
        // Lets the flow run for a second so there is a reading, while the collected-volume field
        // stays empty.
        a.Avancar(1);

        a.Clicar(a.Achar<VButton>("SaveButton"));
        Assert.Contains(PulvRecurso.PopUpValorNegativoOuNulo, a.Textos);
        Assert.DoesNotContain(PulvRecurso.ConfigControlFluxoIncrementalPopupSalvas, a.Textos);
        Assert.Equal(pulsos, a.Eletronica.Ler().PulsosPorLitro);
        a.Clicar(a.Botao(PulvRecurso.ConfigControlFluxoIncrementalPopupFechar));

        a.Clicar(a.Botao(PulvRecurso.Voltar));
        // With nothing saved, Voltar stops at a question instead of leaving. Answering Não then
        // leaves, and the stored value stays as read.
        Assert.False(a.Encerrado);
        Assert.Contains(PulvRecurso.NaoSalvouCalibracaoPt2, a.Textos);
        a.Clicar(a.Botao(PulvRecurso.ConfigControlFluxoIncrementalPopupNao));
        Assert.True(a.Encerrado);
        Assert.Equal(pulsos, a.Eletronica.Ler().PulsosPorLitro);
    }

    [AvaloniaTheory]
    [InlineData(true)]
    [InlineData(false)]
    public void Calibrar_fluxometro_para_o_controlador_e_salva_as_configuracoes(bool emOperacao)
    {
        var a = Ambiente.Abrir("ApresentacaoConfiguracoesDoFluxometro");
        if (emOperacao) a.Eletronica.Iniciar();
        var c = a.Eletronica.Ler();
        // A clone is changed so that c keeps the original value for the assert after Calibrar.
        var alterada = c.Clonar();
        alterada.PulsosPorLitro = 1;
        a.Eletronica.Salvar(alterada);

        // Calibrar leaves the controller stopped whether or not it was running. The stored pulses
        // per litre go back from 1 to the value read before the change.
        a.Clicar(a.Botao("Calibrar"));
        Assert.False(a.Eletronica.EmOperacao);
        Assert.Equal(c.PulsosPorLitro, a.Eletronica.Ler().PulsosPorLitro);

        a.Clicar(a.Botao("Voltar"));
        Assert.True(a.Encerrado);
    }
}
