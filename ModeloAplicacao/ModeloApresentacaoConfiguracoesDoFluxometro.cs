/*
 * Flowmeter settings screen that exposes the shared H-bridge model for binding and hands saving to
 * it; the saved popup appears only when that save succeeds, and a failure shows nothing.
 */
namespace Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

public class ModeloApresentacaoConfiguracoesDoFluxometro(IEletronicaControlador eletronica, INavegacao navegacao,
    ModeloAplicacaoControladorPulverizacaoPonteH modeloAplicacaoControladorPulverizacaoPonteH)
    : ModeloApresentacaoConfiguracaoDispositivoControlando(eletronica, navegacao)
{
    public ModeloAplicacaoControladorPulverizacaoPonteH ModeloAplicacaoControladorPulverizacaoPonteH { get; } = modeloAplicacaoControladorPulverizacaoPonteH;

    protected override void Salvar()
    {
        if (ModeloAplicacaoControladorPulverizacaoPonteH.Salvar()) ShowPopupSalvar?.Execute(null);
    }
}
