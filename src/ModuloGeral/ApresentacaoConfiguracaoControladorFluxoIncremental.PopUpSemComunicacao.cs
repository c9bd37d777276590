/*
 * Builds, in code, the contents of a full-screen 1280 by 800 pop-up: a blurred, translucent
 * backdrop with a centred box holding a bold title, a message and a close button, all drawn from
 * resource strings. The close button's command is bound by name to an element called
 * PopUpSemComunicacao in this control's name scope. A second method supplies a data template that
 * builds its content through CriarConteudoTemplateDados for any item.
 */
using System.ComponentModel;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;
using Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.ModuloGeral
{
    public partial class ApresentacaoConfiguracaoControladorFluxoIncremental : UserControl<ModeloApresentacaoConfiguracaoControladorFluxoIncremental, IdentidadeTipoControlador, Void>, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns a new, unattached grid on each call, so the caller must place it in the visual
        /// tree itself.
        /// </summary>
        private Grid CriarConteudoPopUpSemComunicacao()
        {
            // A single fixed cell makes the backdrop and the box overlap in the same place.
            var grade = new Grid
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                ColumnDefinitions = new ColumnDefinitions { new ColumnDefinition(new GridLength(1280d, GridUnitType.Pixel)) },
                RowDefinitions = new RowDefinitions { new RowDefinition(new GridLength(800d, GridUnitType.Pixel)) }
            };

            // The blur applies to this border's own rendering, and the 0.8 opacity lets whatever
            // lies under the pop-up show through faintly.
            var fundo = new Border
            {
                Width = 1280d,
                Height = 800d,
                Background = new ImmutableSolidColorBrush(0xFF132E41),
                Effect = global::Avalonia.Media.Effect.Parse("blur(30)"),
                Opacity = 0.8d
            };
            grade.Children.Add(fundo);

            var titulo = new TextBlock
            {
                Margin = new Thickness(0d, 24d, 0d, 24d),
                HorizontalAlignment = HorizontalAlignment.Center,
                FontSize = 48d,
                FontWeight = FontWeight.Bold,
                Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF)
            };
            // The title is three inlines, the resource text, a space and "!", so a resource text
            // of "X" shows as "X !".
            titulo.Inlines!.Add(new Run { Text = PulvRecurso.ConfigControlFluxoIncrementalPopupAtencao });
            titulo.Inlines.Add(" ");
            titulo.Inlines.Add(new Run { Text = "!" });

            var mensagem = new TextBlock
            {
                Margin = new Thickness(0d, 0d, 0d, 36.5),
                HorizontalAlignment = HorizontalAlignment.Center,
                FontSize = 36d,
                FontWeight = FontWeight.Bold,
                Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                Text = PulvRecurso.ConfigControlFluxoIncrementalPopupSemComunicacao,
                TextAlignment = TextAlignment.Center
            };

            var botaoFechar = new VButton
            {
                Width = 350d,
                Height = 70d,
                FontWeight = FontWeight.SemiBold,
                VCornerRadius = new CornerRadius(8d),
                VFontSize = 34d,
                VNormalBackground = new ImmutableSolidColorBrush(0xFF5DE4FF),
                VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
                VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
                VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
                VText = PulvRecurso.ConfigControlFluxoIncrementalPopupFechar,
                VTextHorizontalAlignment = HorizontalAlignment.Center,
                VTextVerticalAlignment = VerticalAlignment.Center
            };
            // The leading "#" makes the binding look up the named element PopUpSemComunicacao. The
            // name scope is read from this control when the method runs, so that element must
            // already be registered there for the close command to resolve.
            botaoFechar.Bind(Button.CommandProperty, new Binding("#PopUpSemComunicacao.CloseDialogCommand") { NameScope = new(NameScope.GetNameScope(this)) });

            // Children stack top to bottom in the order they are added: title, message, then
            // button.
            var painel = new StackPanel();
            painel.Children.Add(titulo);
            painel.Children.Add(mensagem);
            painel.Children.Add(botaoFechar);

            // ZIndex 1 keeps the box drawn above the backdrop, which has the default ZIndex of 0.
            var caixa = new Border
            {
                Width = 860d,
                Height = 285d,
                VerticalAlignment = VerticalAlignment.Center,
                Background = new ImmutableSolidColorBrush(0xFF101010),
                CornerRadius = new CornerRadius(12d),
                ZIndex = 1,
                Child = painel
            };
            grade.Children.Add(caixa);

            return grade;
        }

        private IDataTemplate CriarTemplateDados()
        {
            // Both lambda parameters are discarded, so every item gets freshly built content
            // regardless of its data.
            return new FuncDataTemplate<object>((_, _) => CriarConteudoTemplateDados());
        }
    }
}
