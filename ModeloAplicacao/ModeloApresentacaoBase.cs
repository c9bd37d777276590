/*
 * Base presentation models. The navigator calls Receber with a screen's input right after creating
 * the screen; by default the input is ignored. The device-configuration subclass holds the
 * electronics and the navigation, and binds its save and back commands to an abstract Salvar and
 * an overridable Voltar.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public abstract class ModeloApresentacaoBase : ObservableObject
{
    public virtual void Receber(object? entrada) { }
}

public abstract partial class ModeloApresentacaoConfiguracaoDispositivoControlando : ModeloApresentacaoBase
{
    protected ModeloApresentacaoConfiguracaoDispositivoControlando(IEletronicaControlador eletronica, INavegacao navegacao)
    {
        Eletronica = eletronica;
        Navegacao = navegacao;
        ComandoSalvar = new RelayCommand(Salvar);
        ComandoVoltar = new RelayCommand(Voltar);
    }

    protected IEletronicaControlador Eletronica { get; }
    protected INavegacao Navegacao { get; }

    /// <summary>
    /// Set by the view; while it is null, a successful save shows nothing.
    /// </summary>
    [ObservableProperty] public partial ICommand? ShowPopupSalvar { get; set; }
    public ICommand ComandoSalvar { get; }
    public ICommand ComandoVoltar { get; }

    protected abstract void Salvar();
    protected virtual void Voltar() => Navegacao.Voltar();
}
