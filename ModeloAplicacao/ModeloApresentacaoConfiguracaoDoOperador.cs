/*
 * Operator settings screen: product name, flowmeter K and advanced options, with a sub-screen for
 * the advanced options. The constructor fills every field from one read of the stored
 * configuration and subscribes to Atualizado to track the connection, and Voltar unsubscribes. The
 * sub-screen gets a clone; its result replaces OperadorAvancado only when it returns one, and
 * marks ConfiguracaoAvancadaAlterada until the next successful save.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao.Utils;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public partial class ModeloApresentacaoConfiguracaoDoOperador : ModeloApresentacaoBase
{
    private readonly IEletronicaControlador eletronica;
    private readonly INavegacao navegacao;

    public ModeloApresentacaoConfiguracaoDoOperador(IEletronicaControlador eletronica, INavegacao navegacao)
    {
        this.eletronica = eletronica;
        this.navegacao = navegacao;
        var salvo = eletronica.Ler();
        NomeDoProduto = salvo.NomeDoProduto;
        ConfiguracaoControladorFluxoIncremental = ConfiguracaoControladorFluxoIncremental.De(salvo);
        OperadorAvancado = OperadorAvancado.De(salvo);
        ConectadoEletronica = eletronica.Conectado;
        ComandoSalvar = new RelayCommand(Salvar);
        ComandoVoltar = new RelayCommand(Voltar);
        ComandoAvancado = new AsyncRelayCommand(AbrirAvancado);
        eletronica.Atualizado += AoAtualizar;
    }

    [ObservableProperty] public partial string NomeDoProduto { get; set; }
    [ObservableProperty] public partial ConfiguracaoControladorFluxoIncremental ConfiguracaoControladorFluxoIncremental { get; set; }
    [ObservableProperty] public partial OperadorAvancado OperadorAvancado { get; set; }
    [ObservableProperty] public partial bool ConectadoEletronica { get; private set; }
    [ObservableProperty] public partial bool ConfiguracaoAvancadaAlterada { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupConfigSalvar { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupSemComunicacao { get; set; }

    public ICommand ComandoSalvar { get; }
    public ICommand ComandoVoltar { get; }
    public IAsyncRelayCommand ComandoAvancado { get; }

    private void AoAtualizar(object? sender, EventArgs e) => ConectadoEletronica = eletronica.Conectado;

    private void Salvar()
    {
        var configuracao = eletronica.Ler();
        configuracao.NomeDoProduto = NomeDoProduto ?? "";
        // K is written only when it is positive; null, zero or negative keeps the stored value.
        // For example, with 0 entered and 120 stored, 120 is saved and then shown again in the
        // field.
        if (ConfiguracaoControladorFluxoIncremental.FlowmeterK is > 0 and var k)
            configuracao.PulsosPorLitro = k;
        configuracao.RetornoCalibrado = OperadorAvancado.RetornoCalibrado;
        configuracao.InverterValvula = OperadorAvancado.InverterValvula;
        // The connection flag is refreshed before the attempt, so the screen reflects the current
        // state even if no event has arrived.
        ConectadoEletronica = eletronica.Conectado;
        if (!eletronica.Conectado || !eletronica.Salvar(configuracao))
        {
            ShowPopupSemComunicacao?.Execute(null);
            return;
        }
        ConfiguracaoControladorFluxoIncremental.FlowmeterK = configuracao.PulsosPorLitro;
        ConfiguracaoAvancadaAlterada = false;
        ShowPopupConfigSalvar?.Execute(null);
    }

    private async Task AbrirAvancado()
    {
        // The await lasts until the sub-screen calls Voltar. Only an OperadorAvancado result is
        // taken; cancelling returns null and leaves the current options untouched.
        if (await navegacao.Abrir(typeof(ModeloApresentacaoConfiguracaoDoOperadorAvancado), OperadorAvancado.Clonar()) is OperadorAvancado definido)
        {
            OperadorAvancado = definido;
            ConfiguracaoAvancadaAlterada = true;
        }
    }

    private void Voltar()
    {
        // Unsubscribing before leaving stops the shared electronics from holding on to this model
        // and updating it.
        eletronica.Atualizado -= AoAtualizar;
        navegacao.Voltar();
    }
}

public partial class ModeloApresentacaoConfiguracaoDoOperadorAvancado : ModeloApresentacaoBase
{
    /// <summary>
    /// The constructor starts from the stored values; Receber then replaces them with a copy of the
    /// caller's options whenever the navigator passes some in. Back returns the edited object,
    /// Cancel returns null, and Definir only shows a popup.
    /// </summary>
    public ModeloApresentacaoConfiguracaoDoOperadorAvancado(IEletronicaControlador eletronica, INavegacao navegacao)
    {
        OperadorAvancado = OperadorAvancado.De(eletronica.Ler());
        ComandoDefinir = new RelayCommand(() => ShowPopupSalvar?.Execute(null));
        ComandoVoltar = new RelayCommand(() => navegacao.Voltar(OperadorAvancado));
        ComandoCancelar = new RelayCommand(() => navegacao.Voltar(null));
    }

    [ObservableProperty] public partial OperadorAvancado OperadorAvancado { get; set; }
    [ObservableProperty] public partial ICommand? ShowPopupSalvar { get; set; }

    public ICommand ComandoDefinir { get; }
    public ICommand ComandoVoltar { get; }
    public ICommand ComandoCancelar { get; }

    public override void Receber(object? entrada)
    {
        if (entrada is OperadorAvancado operador)
            OperadorAvancado = operador.Clonar();
    }
}
