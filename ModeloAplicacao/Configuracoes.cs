/*
 * Observable editing copies of parts of ConfiguracaoEletronica for the screens: the flow
 * controller's K and filter flags, the operator's advanced return and valve flags, and one
 * section's name with its on/off state. Each De factory copies fields from a configuration that
 * has just been read. The copies are separate objects, so edits stay on screen until a screen's
 * save writes them back into a new read.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao
{
    public partial class ConfiguracaoControladorFluxoIncremental : ObservableObject
    {
        [ObservableProperty] public partial float? FlowmeterK { get; set; }
        [ObservableProperty] public partial bool EnableLpf1 { get; set; }
        [ObservableProperty] public partial bool EnableLpf2 { get; set; }
        [ObservableProperty] public partial bool AddaEnable { get; set; }

        /// <summary>
        /// FlowmeterK is nullable for the screen's input, but De always fills it from
        /// PulsosPorLitro.
        /// </summary>
        public static ConfiguracaoControladorFluxoIncremental De(ConfiguracaoEletronica c) => new()
        {
            FlowmeterK = c.PulsosPorLitro, EnableLpf1 = c.EnableLpf1, EnableLpf2 = c.EnableLpf2, AddaEnable = c.AddaEnable
        };
    }
}

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao.Utils
{
    public partial class OperadorAvancado : ObservableObject
    {
        [ObservableProperty] public partial bool RetornoCalibrado { get; set; }
        [ObservableProperty] public partial bool InverterValvula { get; set; }

        /// <summary>
        /// Gives a separate copy, so a screen opened with it can edit freely and the caller keeps
        /// its own instance until it accepts the result.
        /// </summary>
        public OperadorAvancado Clonar() => new() { RetornoCalibrado = RetornoCalibrado, InverterValvula = InverterValvula };

        public static OperadorAvancado De(ConfiguracaoEletronica c) => new() { RetornoCalibrado = c.RetornoCalibrado, InverterValvula = c.InverterValvula };
    }
}

namespace Solribex.Maquina.Controladores.ModeloAplicacao
{
    public partial class ConfiguracaoSecao : ObservableObject
    {
        [ObservableProperty] public partial string Nome { get; set; } = "";
        [ObservableProperty] public partial bool Status { get; set; }
    }
}
