/*
 * Checks that each registered screen opens showing its own text. It also checks that the service
 * provider gives a fresh instance of every screen except the flowmeter settings screen, which is
 * shared, including through each of its interfaces.
 */
using Avalonia.Headless.XUnit;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Aplicativo;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.PonteH;
using Xunit;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

public class TelasTests
{
    [AvaloniaTheory]
    [InlineData("ApresentacaoConfiguracaoDoOperador", "Configurações do operador")]
    [InlineData("ApresentacaoConfiguracaoDoOperadorAvancado", "Inverter válvula geral")]
    [InlineData("ApresentacaoConfiguracaoControladorFluxoIncremental", "Filtro VCOM")]
    [InlineData("ApresentacaoSimularVelocidade", "Simular velocidade")]
    [InlineData("ModuloGeral.ApresentacaoTesteDeCalibracao", "Teste de calibração")]
    [InlineData("PonteH.ApresentacaoTesteDeCalibracao", "Escolha a dose (l/ha):")]
    [InlineData("ApresentacaoConfiguracoesDoFluxometro", "Faixa de Vazão Teórico (l/m)")]
    public void Cada_tela_registrada_abre_na_janela_com_seus_textos(string tela, string texto)
    {
        var ambiente = Ambiente.Abrir(tela);

        // A dotted name keeps only its last part, so PonteH.ApresentacaoTesteDeCalibracao must
        // open a type named ApresentacaoTesteDeCalibracao.
        Assert.Equal(tela.Split('.')[^1], ambiente.Tela.GetType().Name);
        Assert.Contains(texto, ambiente.Textos);
    }

    [AvaloniaFact]
    public void Telas_transitorias_sao_novas_a_cada_vez_e_a_do_fluxometro_e_uma_so()
    {
        var ambiente = Ambiente.Abrir(App.TelaPadrao);
        var provedor = ambiente.Navegador.Provedor;

        Assert.Equal(7, ambiente.Navegador.Telas.Count);
        // Resolving twice and comparing identity tells a transient registration apart from a
        // shared one.
        foreach (var tela in ambiente.Navegador.Telas.Where(t => t != typeof(ApresentacaoConfiguracoesDoFluxometro)))
            Assert.NotSame(provedor.GetRequiredService(tela), provedor.GetRequiredService(tela));

        var fluxometro = provedor.GetRequiredService<ApresentacaoConfiguracoesDoFluxometro>();
        Assert.Same(fluxometro, provedor.GetRequiredService<ApresentacaoConfiguracoesDoFluxometro>());
        // Without at least one interface, the loop below would check nothing.
        Assert.NotEmpty(typeof(ApresentacaoConfiguracoesDoFluxometro).GetInterfaces());
        // Every interface of the flowmeter screen resolves to that same instance.
        foreach (var abstracao in typeof(ApresentacaoConfiguracoesDoFluxometro).GetInterfaces())
            Assert.Same(fluxometro, provedor.GetRequiredService(abstracao));
    }
}
