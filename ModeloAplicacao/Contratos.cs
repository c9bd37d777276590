/*
 * Contracts between the screen models and the controller electronics, plus the stored
 * configuration record. IEletronicaControlador covers stored configuration (Ler, Salvar, Padrao),
 * live operating inputs and readings, and a pulse counter. Avancar moves it on by a time step, and
 * Atualizado signals new readings. INavegacao opens a screen by model type and returns a task that
 * completes with what that screen passes to Voltar.
 */
namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public interface IEletronicaControlador
{
    bool Conectado { get; }
    ConfiguracaoEletronica Ler();
    bool Salvar(ConfiguracaoEletronica configuracao);
    ConfiguracaoEletronica Padrao();

    bool EmOperacao { get; }
    void Iniciar();
    void Parar();
    float VelocidadeKmH { get; set; }
    float DoseAlvoLHa { get; set; }
    /// <summary>
    /// Null means no manual flow; the speed simulation screen sets null when manual mode is turned
    /// off.
    /// </summary>
    float? VazaoManualLpm { get; set; }
    IReadOnlyList<bool> SecoesLigadas { get; }
    void AlterarSecao(int indice, bool ligada);

    float VazaoLitrosPorMin { get; }
    float DoseRealLitrosPorHec { get; }
    float ProdutoNoTanqueL { get; }
    float LarguraAtivaM { get; }
    long PulsosContados { get; }
    void ZerarPulsos();

    void Avancar(TimeSpan intervalo);
    event EventHandler? Atualizado;
}

public interface INavegacao
{
    void Voltar(object? saida = null);
    Task<object?> Abrir(Type modelo, object? entrada = null);
}

public class ConfiguracaoEletronica
{
    public string NomeDoProduto { get; set; } = "";
    public float PulsosPorLitro { get; set; }
    public bool RetornoCalibrado { get; set; }
    public bool InverterValvula { get; set; }
    public bool EnableLpf1 { get; set; }
    public bool EnableLpf2 { get; set; }
    public bool AddaEnable { get; set; }
    public float Dose1 { get; set; }
    public float Dose2 { get; set; }
    public float Dose3 { get; set; }
    public float[] LargurasDasSecoesM { get; set; } = [];
    public int NumeroDeBicos { get; set; }
    public float VolumeDoTanqueL { get; set; }

    /// <summary>
    /// MemberwiseClone copies the value fields but shares the widths array, so the array is copied
    /// too; then editing widths in the copy leaves the original unchanged.
    /// </summary>
    public ConfiguracaoEletronica Clonar()
    {
        var copia = (ConfiguracaoEletronica)MemberwiseClone();
        copia.LargurasDasSecoesM = [.. LargurasDasSecoesM];
        return copia;
    }
}
