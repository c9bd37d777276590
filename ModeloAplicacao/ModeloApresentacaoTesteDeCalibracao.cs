/*
 * Calibration test screen: it counts flowmeter pulses during a collection run and compares the
 * resulting pulses per litre with the stored value. IniciarColeta zeroes the counter and starts;
 * Atualizado copies the count while collecting; PararColeta stops and takes the final count.
 * Salvar works out the new value and either asks through a popup or marks it saved, and
 * SalvarNovoPulsos stores it through the shared H-bridge model. The salvo and avisouNaoSalvou
 * flags make Voltar warn once about a completed test that was not saved.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public partial class ModeloApresentacaoTesteDeCalibracao : ModeloApresentacaoConfiguracaoDispositivoControlando
{
    private const float VelocidadeDeTesteKmH = 10;
    /// <summary>
    /// salvo starts true, so leaving before any test gives no warning.
    /// </summary>
    private bool salvo = true, avisouNaoSalvou;

    public ModeloApresentacaoTesteDeCalibracao(IEletronicaControlador eletronica, INavegacao navegacao,
        ModeloAplicacaoControladorPulverizacaoPonteH modeloAplicacaoControladorPulverizacaoPonteH) : base(eletronica, navegacao)
    {
        ModeloAplicacaoControladorPulverizacaoPonteH = modeloAplicacaoControladorPulverizacaoPonteH;
        PulsosPorLitroAtual = eletronica.Ler().PulsosPorLitro;
        ComandoIniciarColetaTest = new RelayCommand(IniciarColeta);
        ComandoPararTest = new RelayCommand(PararColeta);
        ComandoSalvarNewPulsos = new RelayCommand(SalvarNovoPulsos);
        eletronica.Atualizado += AoAtualizar;
    }

    public ModeloAplicacaoControladorPulverizacaoPonteH ModeloAplicacaoControladorPulverizacaoPonteH { get; }

    [ObservableProperty] public partial ICommand? ShowPopupIniciarColeta { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupNaoSalvou { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupValorDiferente { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupZeroNegativo { get; set; }
    [ObservableProperty] public partial bool TesteInicializado { get; set; }
    [ObservableProperty] public partial bool TestCompleted { get; set; }
    [ObservableProperty] public partial bool ColetaEmAndamento { get; private set; }
    [ObservableProperty] public partial long PulsosContados { get; private set; }
    [ObservableProperty] public partial float? LitrosColetados { get; set; }
    [ObservableProperty] public partial float PulsosPorLitroAtual { get; private set; }
    [ObservableProperty] public partial float NovoPulsosPorLitro { get; private set; }

    public ICommand ComandoIniciarColetaTest { get; }
    public ICommand ComandoPararTest { get; }
    public ICommand ComandoSalvarNewPulsos { get; }

    partial void OnTestCompletedChanged(bool value)
    {
        // When the view marks the test completed, the result counts as unsaved and not yet warned
        // about.
        if (value) (salvo, avisouNaoSalvou) = (false, false);
    }

    private void AoAtualizar(object? sender, EventArgs e)
    {
        if (ColetaEmAndamento) PulsosContados = Eletronica.PulsosContados;
    }

    private void IniciarColeta()
    {
        Eletronica.ZerarPulsos();
        PulsosContados = 0;
        NovoPulsosPorLitro = 0;
        (salvo, avisouNaoSalvou) = (false, false);
        // Sets a test speed only when none is set; for example, 0 becomes 10 km/h, and an existing
        // speed is kept.
        if (Eletronica.VelocidadeKmH <= 0) Eletronica.VelocidadeKmH = VelocidadeDeTesteKmH;
        Eletronica.Iniciar();
        TesteInicializado = true;
        TestCompleted = false;
        ColetaEmAndamento = true;
    }

    private void PararColeta()
    {
        Eletronica.Parar();
        ColetaEmAndamento = false;
        PulsosContados = Eletronica.PulsosContados;
    }

    protected override void Salvar()
    {
        // The negated pattern rejects null, zero, negative values and NaN.
        if (LitrosColetados is not > 0f)
        {
            ShowPopupZeroNegativo?.Execute(null);
            return;
        }
        // For example, 1200 pulses over 10 L gives 120; if that equals the current value, it is
        // marked saved without writing.
        NovoPulsosPorLitro = PulsosContados / LitrosColetados.Value;
        if (NovoPulsosPorLitro != PulsosPorLitroAtual)
            ShowPopupValorDiferente?.Execute(null);
        else
            Salvo();
    }

    private void SalvarNovoPulsos()
    {
        // A failed save leaves the current value and the salvo flag unchanged.
        if (!ModeloAplicacaoControladorPulverizacaoPonteH.SalvarPulsosPorLitro(NovoPulsosPorLitro)) return;
        PulsosPorLitroAtual = NovoPulsosPorLitro;
        Salvo();
    }

    private void Salvo()
    {
        salvo = true;
        // If the user was already warned while trying to leave, a completed save leaves the screen
        // at once.
        if (avisouNaoSalvou) Sair();
    }

    protected override void Voltar()
    {
        // The first back press with an unsaved completed test only shows the warning; the next
        // press leaves.
        if (TestCompleted && !salvo && !avisouNaoSalvou)
        {
            avisouNaoSalvou = true;
            ShowPopupNaoSalvou?.Execute(null);
            return;
        }
        Sair();
    }

    private void Sair()
    {
        // Any running collection is stopped before leaving.
        if (ColetaEmAndamento) PararColeta();
        Eletronica.Atualizado -= AoAtualizar;
        Navegacao.Voltar();
    }
}
