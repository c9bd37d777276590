// Stands in for the sprayer controller electronics (a device): keeps what is saved and simulates its sensors from its inputs.
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

namespace Solribex.Maquina.Controladores.Simulacao;

public class EletronicaSimulada : IEletronicaControlador
{
    public const float VazaoMaximaLpm = 60;

    private ConfiguracaoEletronica salva = CriarPadrao();
    private bool[] secoes;
    private float tanque;
    private double pulsos;

    public EletronicaSimulada(bool conectado = true)
    {
        Conectado = conectado;
        secoes = [.. salva.LargurasDasSecoesM.Select(_ => true)];
        tanque = salva.VolumeDoTanqueL;
        DoseAlvoLHa = salva.Dose1;
    }

    public event EventHandler? Atualizado;

    public bool Conectado
    {
        get;
        set { if (field != value) { field = value; Notificar(); } }
    }

    public ConfiguracaoEletronica Ler() => salva.Clonar();

    public ConfiguracaoEletronica Padrao() => CriarPadrao();

    public bool Salvar(ConfiguracaoEletronica configuracao)
    {
        if (!Conectado) return false;
        salva = configuracao.Clonar();
        var larguras = salva.LargurasDasSecoesM.Length;
        if (larguras != secoes.Length)
            secoes = [.. Enumerable.Range(0, larguras).Select(i => i >= secoes.Length || secoes[i])];
        tanque = Math.Min(tanque, Math.Max(0, salva.VolumeDoTanqueL));
        Notificar();
        return true;
    }

    public bool EmOperacao { get; private set; }

    public void Iniciar() { EmOperacao = true; Notificar(); }

    public void Parar() { EmOperacao = false; Notificar(); }

    public float VelocidadeKmH
    {
        get;
        set { field = Math.Max(0, value); Notificar(); }
    }

    public float DoseAlvoLHa
    {
        get;
        set { field = Math.Max(0, value); Notificar(); }
    }

    public float? VazaoManualLpm
    {
        get;
        set { field = value is { } v ? Math.Max(0, v) : null; Notificar(); }
    }

    public IReadOnlyList<bool> SecoesLigadas => [.. secoes];

    public void AlterarSecao(int indice, bool ligada)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(indice);
        ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(indice, secoes.Length);
        secoes[indice] = ligada;
        Notificar();
    }

    public float LarguraAtivaM => salva.LargurasDasSecoesM.Where((_, i) => i < secoes.Length && secoes[i]).Sum();

    public float VazaoLitrosPorMin
    {
        get
        {
            var largura = LarguraAtivaM;
            if (!EmOperacao || tanque <= 0 || largura <= 0) return 0;
            return Math.Clamp(VazaoManualLpm ?? DoseAlvoLHa * VelocidadeKmH * largura / 600, 0, VazaoMaximaLpm);
        }
    }

    public float DoseRealLitrosPorHec
    {
        get
        {
            var largura = LarguraAtivaM;
            return VelocidadeKmH > 0 && largura > 0 ? VazaoLitrosPorMin * 600 / (VelocidadeKmH * largura) : 0;
        }
    }

    public float ProdutoNoTanqueL => tanque;

    public long PulsosContados => (long)pulsos;

    public void ZerarPulsos() { pulsos = 0; Notificar(); }

    public void Avancar(TimeSpan intervalo)
    {
        if (intervalo > TimeSpan.Zero)
        {
            var litros = Math.Min(VazaoLitrosPorMin * intervalo.TotalMinutes, tanque);
            tanque = (float)Math.Max(0, tanque - litros);
            pulsos += litros * salva.PulsosPorLitro;
        }
        Notificar();
    }

    private void Notificar() => Atualizado?.Invoke(this, EventArgs.Empty);

    private static ConfiguracaoEletronica CriarPadrao() => new()
    {
        NomeDoProduto = "Herbicida",
        PulsosPorLitro = 600,
        Dose1 = 100,
        Dose2 = 150,
        Dose3 = 200,
        LargurasDasSecoesM = [3, 3, 3, 3, 3, 3],
        NumeroDeBicos = 36,
        VolumeDoTanqueL = 2000
    };
}
