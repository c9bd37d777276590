/*
 * Loads this user control's XAML markup with AvaloniaXamlLoader and then runs the base UserControl
 * initialization, so the markup is in place before the base step executes.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, IdentidadeTipoControlador>
{
    protected override void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
        base.InitializeComponent();
    }
}
