/*
 * Builds, in code, the layout of a pop-up that warns the calibration was not saved, and handles
 * the tap on its "No" button. CriarConteudoNaoSalvouPopUp returns a fixed 1280x800 grid: a
 * blurred, semi-transparent backdrop with a dark centered panel above it. The panel holds a title,
 * a two-line message with accent-colored parts, and two buttons. Each button binds its Command to
 * CloseDialogCommand on the element named NaoSalvouPopUp and also subscribes to Tapped.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Platform;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;


namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, IdentidadeTipoControlador>
{
    /// <summary>
    /// Hides the pop-up only by visibility. Its built content stays in place, so setting IsVisible
    /// back to true shows it again unchanged.
    /// </summary>
    internal void PopUpOpcaoNao(object? sender, RoutedEventArgs args)
    {
        NaoSalvouPopUp.IsVisible = false;
    }

    internal void TappedSalvar(object? sender, RoutedEventArgs args)
    {
    }

    private Grid CriarConteudoNaoSalvouPopUp()
    {
        // The grid has one 1280x800 pixel cell, so both Borders added below overlap in it. The one
        // added later draws on top.
        var grade = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions { new ColumnDefinition(new GridLength(1280, GridUnitType.Pixel)) },
            HorizontalAlignment = HorizontalAlignment.Center,
            RowDefinitions = new RowDefinitions { new RowDefinition(new GridLength(800, GridUnitType.Pixel)) },
            VerticalAlignment = VerticalAlignment.Center
        };

        // This backdrop fills the whole cell. The blur radius of 30 and opacity of 0.8 leave
        // whatever lies behind it dimly visible.
        grade.Children.Add(new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF132E41u),
            Effect = global::Avalonia.Media.Effect.Parse("blur(30)"),
            Height = 800,
            Opacity = 0.8,
            Width = 1280
        });

        var conteudo = new StackPanel();

        conteudo.Children.Add(new TextBlock
        {
            FontSize = 38,
            FontWeight = FontWeight.SemiBold,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFFu),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 24, 0, 24),
            Text = PulvRecurso.Atencao
        });

        // The message is split into runs so that parts 2 and 5 can take the accent color while the
        // rest stay white. The plain " " entries supply the spaces between runs, and the LineBreak
        // puts part 4 on a second line.
        conteudo.Children.Add(new TextBlock
        {
            FontSize = 24,
            FontWeight = FontWeight.Normal,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFFu),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 0, 0, 36.5),
            TextAlignment = TextAlignment.Center,
            Inlines = new InlineCollection
            {
                new Run(PulvRecurso.NaoSalvouCalibracaoPt1),
                " ",
                new Run(PulvRecurso.NaoSalvouCalibracaoPt2) { Foreground = new ImmutableSolidColorBrush(0xFF5DE4FFu) },
                " ",
                new Run(PulvRecurso.NaoSalvouCalibracaoPt3),
                new LineBreak(),
                new Run(PulvRecurso.NaoSalvouCalibracaoPt4),
                " ",
                new Run(PulvRecurso.NaoSalvouCalibracaoPt5) { Foreground = new ImmutableSolidColorBrush(0xFF5DE4FFu) }
            }
        });

        var botoes = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Orientation = Orientation.Horizontal
        };

        // Its 32-pixel right margin separates it from the Save button. Two 350-pixel buttons plus
        // the gap make a 732-pixel row, which fits inside the 860-pixel panel.
        var botaoNao = new VButton
        {
            FontSize = 36,
            FontWeight = FontWeight.SemiBold,
            Height = 70,
            Margin = new Thickness(0, 0, 32, 0),
            VCornerRadius = new CornerRadius(8),
            VNormalBackground = new ImmutableSolidColorBrush(0xFFEFEFEFu),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000u),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DBu),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000u),
            VText = PulvRecurso.ConfigControlFluxoIncrementalPopupNao,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            Width = 350
        };
        // The button is created in code and is not yet in the visual tree, so the ElementName
        // lookup is given this control's name scope explicitly. NaoSalvouPopUp must therefore be
        // registered in that scope for the binding to resolve.
        botaoNao.Bind(Button.CommandProperty, new Binding("CloseDialogCommand") { ElementName = "NaoSalvouPopUp", NameScope = new(NameScope.GetNameScope(this)) });
        // Tapped is wired separately from the bound command, so a tap hides the pop-up through
        // PopUpOpcaoNao in addition to whatever the command does.
        botaoNao.Tapped += PopUpOpcaoNao;
        botoes.Children.Add(botaoNao);

        var botaoSalvar = new VButton
        {
            FontSize = 36,
            FontWeight = FontWeight.SemiBold,
            Height = 70,
            VCornerRadius = new CornerRadius(8),
            VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FFu),
            VNormalForeground = new ImmutableSolidColorBrush(0xFF000000u),
            VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DBu),
            VPressedForeground = new ImmutableSolidColorBrush(0xFF000000u),
            VText = PulvRecurso.Salvar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            Width = 350
        };
        // This uses the same binding and name-scope requirement as the No button, with
        // TappedSalvar as its separate Tapped handler.
        botaoSalvar.Bind(Button.CommandProperty, new Binding("CloseDialogCommand") { ElementName = "NaoSalvouPopUp", NameScope = new(NameScope.GetNameScope(this)) });
        botaoSalvar.Tapped += TappedSalvar;
        botoes.Children.Add(botaoSalvar);

        conteudo.Children.Add(botoes);

        // The 860x293 panel has a fixed size inside the larger cell, so it sits centered there. It
        // is added after the backdrop so it draws above it.
        grade.Children.Add(new Border
        {
            Background = new ImmutableSolidColorBrush(0xFF101010u),
            CornerRadius = new CornerRadius(12),
            Height = 293,
            Width = 860,
            Child = conteudo
        });

        return grade;
    }
}
