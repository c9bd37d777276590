/*
 * Flow controller filter settings screen. It loads an editing copy when it is built. Restore
 * replaces that copy with one made from the factory defaults, without saving. Save writes only the
 * three filter flags into a freshly read configuration, so K and every other stored field stay as
 * they were.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public partial class ModeloApresentacaoConfiguracaoControladorFluxoIncremental : ModeloApresentacaoConfiguracaoDispositivoControlando
{
    public ModeloApresentacaoConfiguracaoControladorFluxoIncremental(IEletronicaControlador eletronica, INavegacao navegacao)
        : base(eletronica, navegacao)
    {
        ConfiguracaoControladorFluxoIncremental = ConfiguracaoControladorFluxoIncremental.De(eletronica.Ler());
        // Replacing the whole object raises a change for the property, so bindings switch to the
        // restored values.
        ComandoRestaurar = new RelayCommand(() =>
            ConfiguracaoControladorFluxoIncremental = ConfiguracaoControladorFluxoIncremental.De(Eletronica.Padrao()));
    }

    [ObservableProperty] public partial ConfiguracaoControladorFluxoIncremental ConfiguracaoControladorFluxoIncremental { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupSemComunicacao { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupRestaurar { get; set; }

    public ICommand ComandoRestaurar { get; }

    protected override void Salvar()
    {
        var configuracao = Eletronica.Ler();
        configuracao.EnableLpf1 = ConfiguracaoControladorFluxoIncremental.EnableLpf1;
        configuracao.EnableLpf2 = ConfiguracaoControladorFluxoIncremental.EnableLpf2;
        configuracao.AddaEnable = ConfiguracaoControladorFluxoIncremental.AddaEnable;
        // Conectado is checked first so no save is tried while disconnected; both a disconnection
        // and a failed save show the no-communication popup.
        if (!Eletronica.Conectado || !Eletronica.Salvar(configuracao))
            ShowPopupSemComunicacao?.Execute(null);
        else
            ShowPopupSalvar?.Execute(null);
    }
}
