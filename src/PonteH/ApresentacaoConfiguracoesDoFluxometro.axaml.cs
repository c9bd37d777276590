/*
 * Code-behind for a view bound to ModeloApresentacaoConfiguracoesDoFluxometro: clicking calibrate
 * runs the status-change command of the H-bridge controller model if its status is true, then runs
 * the save command.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.PonteH;

public partial class ApresentacaoConfiguracoesDoFluxometro : UserControl<ModeloApresentacaoConfiguracoesDoFluxometro>
{
    public ApresentacaoConfiguracoesDoFluxometro()
    {
        InitializeComponent();
    }

    private void CalibrarFluxometro_OnClick(object? sender, RoutedEventArgs e)
    {
        // Matches only a non-null Controlador whose StatusControlador.Status is true; a null
        // controller or false status skips straight to saving.
        if (ModeloApresentacao.ModeloAplicacaoControladorPulverizacaoPonteH.Controlador is
            { StatusControlador.Status: true })
            ModeloApresentacao.ModeloAplicacaoControladorPulverizacaoPonteH
                .ComandoAlterarStatus.Execute(null);
        
        // Runs in every case, after any status change.
        ModeloApresentacao.ComandoSalvar.Execute(null); 
    }
}
