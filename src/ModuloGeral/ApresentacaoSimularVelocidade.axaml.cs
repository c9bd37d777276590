/*
 * Code-behind for an Avalonia control: tapping a label bound to a ConfiguracaoSecao runs the
 * model's ComandoAlterarStatusSecao with that section.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoSimularVelocidade : UserControl<ModeloApresentacaoSimularVelocidade, IdentidadeTipoControlador, Void>
{
    public ApresentacaoSimularVelocidade()
    {
        // Loads the XAML layout before the control is used.
        InitializeComponent();
    }

    private void NumeroSecoes_OnTapped(object sender, TappedEventArgs e)
    {
        // Other senders or data contexts are ignored.
        if (sender is Label { DataContext: ConfiguracaoSecao configuracaoSecao })
        {
            // Only sections with a same-named entry in StatusDasSessoes reach the command.
            if (ModeloApresentacao.StatusDasSessoes.Any(x => x.Nome == configuracaoSecao.Nome))
            {
                ModeloApresentacao.ComandoAlterarStatusSecao.Execute(configuracaoSecao);
            }
        }
    }
}
