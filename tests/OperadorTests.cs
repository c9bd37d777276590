using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.CheckBoxes;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Xunit;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

public class OperadorTests
{
    private const string Tela = "ApresentacaoConfiguracaoDoOperador";

    [AvaloniaFact]
    public void Nome_e_constante_editados_e_salvos_ficam_no_controlador()
    {
        var a = Ambiente.Abrir(Tela);
        var constante = a.Controles.OfType<FloatNumericNullTextBox>().Single();
        Assert.Equal(a.Eletronica.Ler().PulsosPorLitro, constante.ValorNumerico);
        Assert.Equal(a.Eletronica.Ler().NomeDoProduto, a.Controles.OfType<VTextBoxWithLabel>().Single().VText);

        a.Digitar(a.Controles.OfType<VTextBoxWithLabel>().Single(), "Fungicida");
        a.Digitar(constante, "725");
        a.Clicar(a.Botao("Salvar"));

        Assert.Equal("Fungicida", a.Eletronica.Ler().NomeDoProduto);
        Assert.Equal(725f, a.Eletronica.Ler().PulsosPorLitro);
        var salvo = a.Achar<DialogHost>("salvarPopUp");
        Assert.True(salvo.IsOpen);

        a.Clicar(a.Botao("Fechar", salvo));
        Assert.True(a.Encerrado);
    }

    [AvaloniaFact]
    public void Sem_comunicacao_nada_e_salvo_e_o_aviso_abre()
    {
        var a = Ambiente.Abrir(Tela, conectado: false);
        var constante = a.Controles.OfType<FloatNumericNullTextBox>().Single();
        Assert.False(constante.IsEnabled);

        a.Digitar(a.Controles.OfType<VTextBoxWithLabel>().Single(), "Fungicida");
        a.Clicar(a.Botao("Salvar"));

        Assert.NotEqual("Fungicida", a.Eletronica.Ler().NomeDoProduto);
        var aviso = a.Achar<DialogHost>("PopUpSemComunicacao");
        Assert.True(aviso.IsOpen);
        a.Clicar(a.Botao("Fechar", aviso));
        Assert.False(aviso.IsOpen);
    }

    [AvaloniaFact]
    public void Avancado_definido_volta_ao_operador_e_pede_para_salvar_ao_sair()
    {
        var a = Ambiente.Abrir(Tela);
        var operador = a.Tela;
        a.Clicar(a.Botao("Avançado"));
        Assert.Equal("ApresentacaoConfiguracaoDoOperadorAvancado", a.Tela.GetType().Name);
        var retorno = a.Achar<VCheckBoxWithText>("CheckBoxConfigOperadorRetornoCalibrado");
        Assert.False(retorno.VIsChecked);

        a.Clicar(retorno);
        a.Clicar(a.Botao("Definir"));
        a.Clicar(a.Botao("Fechar", a.Achar<DialogHost>("salvarPopUp")));

        Assert.Same(operador, a.Tela);
        Assert.False(a.Eletronica.Ler().RetornoCalibrado);
        a.Clicar(a.Botao("Voltar"));
        var naoSalvou = a.Achar<DialogHost>("NaoSalvouPopUp");
        Assert.True(naoSalvou.IsOpen);
        Assert.False(a.Encerrado);

        a.Clicar(a.Botao("Salvar", naoSalvou));
        Assert.True(a.Eletronica.Ler().RetornoCalibrado);
        Assert.True(a.Achar<DialogHost>("salvarPopUp").IsOpen);
    }

    [AvaloniaFact]
    public void Voltar_do_avancado_nao_muda_nada_e_o_operador_sai_logo()
    {
        var a = Ambiente.Abrir(Tela);
        a.Clicar(a.Botao("Avançado"));
        a.Clicar(a.Achar<VCheckBoxWithText>("CheckBoxInverterValvulaGeral"));
        a.Clicar(a.Botao("Voltar"));

        Assert.Equal(Tela, a.Tela.GetType().Name);
        a.Clicar(a.Botao("Voltar"));
        Assert.True(a.Encerrado);
        Assert.False(a.Eletronica.Ler().InverterValvula);
    }
}
