/*
 * Builds, in code, the visual tree of a modal confirmation popup for this configuration control. A
 * single 1280×800 grid cell holds a blurred, translucent backdrop and, drawn over it, a dark panel
 * with a title, a question and two buttons. Both button commands are set through bindings rather
 * than handlers. "No" targets the close command of the element named PopUpRestaurar in this
 * control's name scope, while "Yes" targets ComandoRestaurar on the button's data context.
 */
using System.ComponentModel;
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;
using Avalonia.Interactivity;
using System;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Avalonia;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral;

public partial class ApresentacaoConfiguracaoControladorFluxoIncremental: Solribex.Apresentacao.Avalonia.Preview.UserControl<ModeloApresentacaoConfiguracaoControladorFluxoIncremental, Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados.IdentidadeTipoControlador, Void>, INotifyPropertyChanged {

    /// <summary>
    /// Both children go into the same single cell, so the later-added panel is drawn on top of the
    /// backdrop.
    /// </summary>
    private Control CriarConteudoPopUpRestaurar() {
        var grade = new Grid {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            ColumnDefinitions = new ColumnDefinitions { new ColumnDefinition(new GridLength(1280, GridUnitType.Pixel)) },
            RowDefinitions = new RowDefinitions { new RowDefinition(new GridLength(800, GridUnitType.Pixel)) }
        };

        // The backdrop fills the whole cell; the 30-pixel blur and 0.8 opacity let the screen
        // behind show through dimly.
        grade.Children.Add(new Border {
            Width = 1280,
            Height = 800,
            Background = new ImmutableSolidColorBrush(0xFF132E41),
            Effect = new BlurEffect { Radius = 30 },
            Opacity = 0.8
        });

        var titulo = new TextBlock {
            Margin = new Thickness(0, 24, 0, 24),
            HorizontalAlignment = HorizontalAlignment.Center,
            FontSize = 48,
            FontWeight = FontWeight.Bold,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF)
        };
        // The title is built from three inlines, so it reads as the resource text, a space, then
        // "!".
        titulo.Inlines.Add(new Run { Text = PulvRecurso.ConfigControlFluxoIncrementalPopupAtencao });
        titulo.Inlines.Add(" ");
        titulo.Inlines.Add(new Run { Text = "!" });

        var pergunta = new TextBlock {
            Margin = new Thickness(0, 0, 0, 36.5),
            HorizontalAlignment = HorizontalAlignment.Center,
            FontSize = 36,
            FontWeight = FontWeight.Bold,
            Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
            Text = PulvRecurso.ConfigControlFluxoIncrementalPopupRestaurar
        };

        // Every button shares one style and differs only in its label and its command binding
        // path.
        VButton CriarBotao(string texto, string caminhoComando) {
            var botao = new VButton {
                Width = 350,
                Height = 70,
                Margin = new Thickness(48, 0, 32, 48),
                HorizontalAlignment = HorizontalAlignment.Left,
                FontWeight = FontWeight.SemiBold,
                VCornerRadius = new CornerRadius(8),
                VFontSize = 34,
                VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
                VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
                VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
                VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
                VText = texto,
                VTextHorizontalAlignment = HorizontalAlignment.Center,
                VTextVerticalAlignment = VerticalAlignment.Center
            };
            // A path beginning with "#" resolves a named element, and the button has no tree yet,
            // so this control's name scope is supplied explicitly. A path without "#" resolves
            // against the button's inherited DataContext.
            botao.Bind(Button.CommandProperty, new Binding(caminhoComando) { NameScope = new(NameScope.GetNameScope(this)) });
            return botao;
        }

        var botaoNao = CriarBotao(PulvRecurso.ConfigControlFluxoIncrementalPopupNao, "#PopUpRestaurar.CloseDialogCommand");
        var botaoSim = CriarBotao(PulvRecurso.ConfigControlFluxoIncrementalPopupSim, "ComandoRestaurar");
        botaoSim.IsEnabled = true;

        // Each button takes 48 + 350 + 32 = 430 pixels, so the two fill exactly the panel's
        // 860-pixel width, with "No" on the left.
        var botoes = new StackPanel { Orientation = Orientation.Horizontal };
        botoes.Children.Add(botaoNao);
        botoes.Children.Add(botaoSim);

        var conteudo = new StackPanel();
        conteudo.Children.Add(titulo);
        conteudo.Children.Add(pergunta);
        conteudo.Children.Add(botoes);

        // The panel has a fixed width and height, so the grid centers it within the 1280×800 cell.
        grade.Children.Add(new Border {
            Width = 860,
            Height = 278,
            Background = new ImmutableSolidColorBrush(0xFF101010),
            CornerRadius = new CornerRadius(12),
            Child = conteudo
        });

        return grade;
    }
}
