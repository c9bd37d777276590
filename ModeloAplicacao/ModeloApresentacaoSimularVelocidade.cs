/*
 * Speed simulation screen. It sends simulated speed, target dose, manual flow and section switches
 * to the electronics and shows its live readings. The constructor copies the current electronics
 * state, builds a section list numbered from 1, and subscribes to Atualizado, whose handler
 * refreshes readings and section states. Voltar unsubscribes and stops operation only if this
 * screen started it.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public partial class ModeloApresentacaoSimularVelocidade : ModeloApresentacaoBase
{
    /// <summary>
    /// Upper limits for the speed and manual-flow clamps; both lower limits are 0.
    /// </summary>
    public const float VelocidadeMaxima = 40, VazaoManualMaxima = 60;

    private readonly IEletronicaControlador eletronica;
    private readonly INavegacao navegacao;
    /// <summary>
    /// True only while operation was started by this screen's own command, so leaving does not stop
    /// a run started elsewhere.
    /// </summary>
    private bool iniciouAqui;

    public ModeloApresentacaoSimularVelocidade(IEletronicaControlador eletronica, INavegacao navegacao)
    {
        this.eletronica = eletronica;
        this.navegacao = navegacao;
        StatusDasSessoes = new(eletronica.SecoesLigadas.Select((ligada, i) =>
            new ConfiguracaoSecao { Nome = (i + 1).ToString(CultureInfo.InvariantCulture), Status = ligada }));
        VelocidadeSimulada = eletronica.VelocidadeKmH;
        DoseTeoricaLt = eletronica.DoseAlvoLHa;
        SetDoseManualEnabled = eletronica.VazaoManualLpm.HasValue;
        LitrosPorMinutoManual = eletronica.VazaoManualLpm ?? 0;
        ComandoAlterarStatusSecao = new RelayCommand<ConfiguracaoSecao?>(AlterarSecao);
        // An unparseable parameter adds 0, but the setter still runs and sends the speed again.
        ComandoVelocidadeSimulada = new RelayCommand<object?>(p => VelocidadeSimulada += Passo(p) ?? 0);
        // Only positive doses are sent; null or zero leaves the electronics' target unchanged.
        ComandoSetDoseTeorica = new RelayCommand(() => { if (DoseTeoricaLt is > 0 and var dose) eletronica.DoseAlvoLHa = dose; });
        ComandoIniciarVelocidadeSimulada = new RelayCommand(IniciarOuParar);
        ComandoAlterarPonteciaManual = new RelayCommand<object?>(AlterarManual);
        ComandoVoltar = new RelayCommand(Voltar);
        eletronica.Atualizado += AoAtualizar;
        Atualizar();
    }

    public ObservableCollection<ConfiguracaoSecao> StatusDasSessoes { get; }

    [ObservableProperty] public partial bool Status { get; private set; }
    [ObservableProperty] public partial float LarguraDaAplicacao { get; private set; }
    [ObservableProperty] public partial float LitrosPorMinutoReal { get; private set; }
    [ObservableProperty] public partial float DoseRealLt { get; private set; }
    [ObservableProperty] public partial float ProdutoNoTanque { get; private set; }
    [ObservableProperty] public partial float ErroDaDose { get; private set; }
    [ObservableProperty] public partial bool SetDoseManualEnabled { get; private set; }

    [ObservableProperty, NotifyPropertyChangedFor(nameof(SetDoseEnabled))]
    public partial float? DoseTeoricaLt { get; set; }

    /// <summary>
    /// A null dose gives false, because a comparison with a null nullable is false.
    /// </summary>
    public bool SetDoseEnabled => DoseTeoricaLt > 0;

    public float VelocidadeSimulada
    {
        get;
        set
        {
            // Clamped before it is forwarded; for example, 38 plus a step of 5 sends 40.
            value = Math.Clamp(value, 0, VelocidadeMaxima);
            eletronica.VelocidadeKmH = value;
            // VelocidadeBaixa is announced only when the stored value actually changed.
            if (SetProperty(ref field, value)) OnPropertyChanged(nameof(VelocidadeBaixa));
        }
    }

    /// <summary>
    /// True for any speed above zero.
    /// </summary>
    public bool VelocidadeBaixa => VelocidadeSimulada > 0;

    public float LitrosPorMinutoManual
    {
        get;
        set
        {
            value = Math.Clamp(value, 0, VazaoManualMaxima);
            SetProperty(ref field, value);
            // Sent only in manual mode; otherwise the value is kept locally and sent when manual
            // mode is turned on.
            if (SetDoseManualEnabled) eletronica.VazaoManualLpm = value;
        }
    }

    public ICommand ComandoAlterarStatusSecao { get; }
    public ICommand ComandoVelocidadeSimulada { get; }
    public ICommand ComandoSetDoseTeorica { get; }
    public ICommand ComandoIniciarVelocidadeSimulada { get; }
    public ICommand ComandoAlterarPonteciaManual { get; }
    public ICommand ComandoVoltar { get; }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same way whatever the system locale; a failed parse
    /// gives null.
    /// </summary>
    private static float? Passo(object? parametro) =>
        float.TryParse(Convert.ToString(parametro, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var passo) ? passo : null;

    private void AlterarSecao(ConfiguracaoSecao? secao)
    {
        // Looks the section up by reference first, then by name when the parameter is a different
        // object with the same name; the list position is the index sent to the electronics.
        var indice = secao is null ? -1 : StatusDasSessoes.IndexOf(secao);
        if (indice < 0 && secao is not null)
            indice = StatusDasSessoes.ToList().FindIndex(s => s.Nome == secao.Nome);
        if (indice < 0) return;
        var alvo = StatusDasSessoes[indice];
        alvo.Status = !alvo.Status;
        eletronica.AlterarSecao(indice, alvo.Status);
    }

    private void IniciarOuParar()
    {
        if (eletronica.EmOperacao)
        {
            eletronica.Parar();
            iniciouAqui = false;
        }
        else
        {
            eletronica.Iniciar();
            iniciouAqui = true;
        }
    }

    private void AlterarManual(object? parametro)
    {
        var passo = Passo(parametro);
        if (passo is null) return;
        // A nonzero step changes the manual flow through the clamping setter; a zero step toggles
        // manual mode and sends either the current flow or null.
        if (passo != 0)
        {
            LitrosPorMinutoManual += passo.Value;
            return;
        }
        SetDoseManualEnabled = !SetDoseManualEnabled;
        eletronica.VazaoManualLpm = SetDoseManualEnabled ? LitrosPorMinutoManual : null;
    }

    private void AoAtualizar(object? sender, EventArgs e) => Atualizar();

    private void Atualizar()
    {
        Status = eletronica.EmOperacao;
        LarguraDaAplicacao = eletronica.LarguraAtivaM;
        LitrosPorMinutoReal = eletronica.VazaoLitrosPorMin;
        DoseRealLt = eletronica.DoseRealLitrosPorHec;
        ProdutoNoTanque = eletronica.ProdutoNoTanqueL;
        var teorica = eletronica.DoseAlvoLHa;
        // Percentage error against the target; for example, real 110 against target 100 gives 10.
        // It is 0 when stopped or when the target is not positive, which avoids dividing by zero.
        ErroDaDose = Status && teorica > 0 ? (DoseRealLt - teorica) / teorica * 100 : 0;
        var ligadas = eletronica.SecoesLigadas;
        // Only the positions both lists share are updated, so lists of different lengths never
        // index out of range.
        for (var i = 0; i < Math.Min(ligadas.Count, StatusDasSessoes.Count); i++)
            StatusDasSessoes[i].Status = ligadas[i];
    }

    private void Voltar()
    {
        eletronica.Atualizado -= AoAtualizar;
        // Stops only a run this screen started that is still going, then clears the flag.
        if (iniciouAqui && eletronica.EmOperacao) eletronica.Parar();
        iniciouAqui = false;
        navegacao.Voltar();
    }
}
