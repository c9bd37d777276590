/*
 * Application model for the H-bridge spray controller, used by the flowmeter and calibration
 * screens. It loads doses, pulses per litre and nozzle count into Parametros. On each Atualizado
 * event it mirrors live readings into Sensores and the running state into Controlador. It writes
 * back by reading the stored configuration, changing its own fields and saving, so fields it does
 * not own keep their stored values. It also derives a new pulses-per-litre value from a collection
 * test.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public partial class ModeloAplicacaoControladorPulverizacaoPonteH : ObservableObject
{
    private readonly IEletronicaControlador eletronica;
    /// <summary>
    /// Last flow read while operating; it is kept after stopping, so a calibration worked out after
    /// the run still uses the flow measured during it.
    /// </summary>
    private float vazaoMedida;

    public ModeloAplicacaoControladorPulverizacaoPonteH(IEletronicaControlador eletronica)
    {
        this.eletronica = eletronica;
        ParametrosEditavel = new ParametrosEditavelPonteH(eletronica);
        ComandoAlterarStatus = new RelayCommand(() => { if (eletronica.EmOperacao) eletronica.Parar(); else eletronica.Iniciar(); });
        // Parameters are loaded before subscribing, and Atualizar runs once so the sensors show
        // values before the first event arrives.
        Carregar();
        eletronica.Atualizado += (_, _) => Atualizar();
        Atualizar();
    }

    public ControladorPonteH Controlador { get; } = new();
    public ParametrosPonteH Parametros { get; } = new();
    public ParametrosEditavelPonteH ParametrosEditavel { get; }
    public SensoresPonteH Sensores { get; } = new();
    public ICommand ComandoAlterarStatus { get; }

    public void Carregar()
    {
        var c = eletronica.Ler();
        (Parametros.Dose1, Parametros.Dose2, Parametros.Dose3) = (c.Dose1, c.Dose2, c.Dose3);
        (Parametros.PulsosPorLitro, Parametros.NumeroDeBicos) = (c.PulsosPorLitro, c.NumeroDeBicos);
    }

    public void DefinirDoseTeorica(float dose) => eletronica.DoseAlvoLHa = dose;

    /// <summary>
    /// Scales the current K by measured flow over the total collected volume. For example, K 100,
    /// flow 12, 4 nozzles at 2.5 L each gives 10 collected and 100 * 12 / 10 = 120. A collection of
    /// zero or less returns 0 instead of dividing.
    /// </summary>
    public float CalcularPulsosPorLitro(float litrosColetadosPorBico)
    {
        var coletado = litrosColetadosPorBico * Parametros.NumeroDeBicos;
        return coletado > 0 ? Parametros.PulsosPorLitro * vazaoMedida / coletado : 0;
    }

    public bool SalvarPulsosPorLitro(float pulsos)
    {
        // The negated comparison also rejects NaN, because any comparison with NaN is false;
        // infinity is rejected on its own.
        if (!(pulsos > 0) || float.IsInfinity(pulsos)) return false;
        var c = eletronica.Ler();
        c.PulsosPorLitro = pulsos;
        if (!eletronica.Salvar(c)) return false;
        // Parametros is updated only after the save succeeds, so the screen never shows a value
        // that was not stored.
        Parametros.PulsosPorLitro = pulsos;
        return true;
    }

    public bool Salvar()
    {
        // The stored configuration is read first so that name, filters, widths and advanced flags
        // survive the save.
        var c = eletronica.Ler();
        (c.Dose1, c.Dose2, c.Dose3) = (Parametros.Dose1, Parametros.Dose2, Parametros.Dose3);
        (c.PulsosPorLitro, c.NumeroDeBicos) = (Parametros.PulsosPorLitro, Parametros.NumeroDeBicos);
        return eletronica.Salvar(c);
    }

    private void Atualizar()
    {
        Controlador.StatusControlador.Status = eletronica.EmOperacao;
        // Updated only while operating, so stopping does not overwrite the flow the calibration
        // needs.
        if (eletronica.EmOperacao) vazaoMedida = eletronica.VazaoLitrosPorMin;
        Sensores.VazaoLitrosPorMin = eletronica.VazaoLitrosPorMin;
        Sensores.DoseRealLitrosPorHec = eletronica.DoseRealLitrosPorHec;
        Sensores.DoseTeoricaLitrosPorHec = eletronica.DoseAlvoLHa;
    }
}

public class ControladorPonteH
{
    public StatusControlador StatusControlador { get; } = new();
}

public partial class StatusControlador : ObservableObject
{
    [ObservableProperty] public partial bool Status { get; internal set; }
}

public partial class ParametrosPonteH : ObservableObject
{
    [ObservableProperty] public partial float Dose1 { get; set; }
    [ObservableProperty] public partial float Dose2 { get; set; }
    [ObservableProperty] public partial float Dose3 { get; set; }
    [ObservableProperty] public partial float PulsosPorLitro { get; set; }
    [ObservableProperty] public partial int NumeroDeBicos { get; set; }
}

public partial class ParametrosEditavelPonteH(IEletronicaControlador eletronica) : ObservableObject
{
    /// <summary>
    /// The setter forwards to the electronics even when SetProperty finds no change; null is sent
    /// as 0 km/h.
    /// </summary>
    public float? VelocidadeDeSimulacao
    {
        get;
        set
        {
            SetProperty(ref field, value);
            eletronica.VelocidadeKmH = value ?? 0;
        }
    }
}

public partial class SensoresPonteH : ObservableObject
{
    [ObservableProperty] public partial float VazaoLitrosPorMin { get; internal set; }
    [ObservableProperty] public partial float DoseRealLitrosPorHec { get; internal set; }
    [ObservableProperty] public partial float DoseTeoricaLitrosPorHec { get; internal set; }
}
