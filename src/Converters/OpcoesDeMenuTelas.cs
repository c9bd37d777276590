/*
 * Defines the selectable screens as one enum whose values are implicit and sequential, starting at
 * zero.
 */
namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;

public enum OpcoesDeMenuTelas
{
    /// <summary>
    /// Nenhum is zero, the default of any unset value; inserting a member anywhere renumbers every
    /// constant after it.
    /// </summary>
    Nenhum,
    TelaDoseTeorica,
    TelaConfiguracaoDoAplicativo,
    TelaInformacaoDoSistema,
    TelaConfiguracaoPulverizacaoMotorHidraulico,
    TelaTesteRPMMaximo,
    TelaTesteCalibracao,
    TelaTabelaDeDoses,
    TelaConfiguracaoPulverizacaoPonteH,
    TelaOperacao,
    TelaMapaTrabalho,
    TelaRelatorio,
    TelaConfiguracoesGps,
    TelaInformacoesGps,
    TelaListaDeAlarmes,
    TelaConfiguracaoSecao,
    TelaDeslocamentoAntenaGps,
    TelaDeslocamentoImplementoGps
}
