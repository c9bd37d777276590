using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.LogicalTree;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Assets;
using Solribex.Maquina.Controladores.ModeloAplicacao.Pulverizacao;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.PonteH;

public partial class ApresentacaoTesteDeCalibracao : UserControl<ModeloApresentacaoTesteDeCalibracao, Void, Void>
{
    public static readonly StyledProperty<bool> Dose01Property = AvaloniaProperty.Register<ApresentacaoTesteDeCalibracao, bool>(nameof(Dose01));
    public static readonly StyledProperty<bool> Dose02Property = AvaloniaProperty.Register<ApresentacaoTesteDeCalibracao, bool>(nameof(Dose02));
    public static readonly StyledProperty<bool> Dose03Property = AvaloniaProperty.Register<ApresentacaoTesteDeCalibracao, bool>(nameof(Dose03));

    public ApresentacaoTesteDeCalibracao()
    {
        InitializeComponent();
        // Runs after InitializeComponent because PopUp looks up named controls, and they exist
        // only once it has run.
        ModeloApresentacao.ShowPopupNaoSalvou = PopUp("SairSemSalvarPopUp").OpenDialogCommand;
    }

    public bool Dose01 { get => GetValue(Dose01Property); set => SetValue(Dose01Property, value); }
    public bool Dose02 { get => GetValue(Dose02Property); set => SetValue(Dose02Property, value); }
    public bool Dose03 { get => GetValue(Dose03Property); set => SetValue(Dose03Property, value); }

    private ModeloAplicacaoControladorPulverizacaoPonteH Aplicacao => ModeloApresentacao.ModeloAplicacaoControladorPulverizacaoPonteH;

    /// <summary>
    /// A missing name yields null, and the caller fails when it uses OpenDialogCommand.
    /// </summary>
    private DialogHost PopUp(string nome) => this.FindControl<DialogHost>(nome)!;

    private void ComandoDoseUm_Tapped(object? sender, TappedEventArgs e) => EscolherDose(1, Aplicacao.Parametros.Dose1);

    private void ComandoDoseDois_Tapped(object? sender, TappedEventArgs e) => EscolherDose(2, Aplicacao.Parametros.Dose2);

    private void ComandoDoseTres_Tapped(object? sender, TappedEventArgs e) => EscolherDose(3, Aplicacao.Parametros.Dose3);

    /// <summary>
    /// At most one of Dose01..Dose03 ends true. A number outside 1..3 clears all three but still
    /// sets the dose.
    /// </summary>
    private void EscolherDose(int dose, float valor)
    {
        Dose01 = dose == 1;
        Dose02 = dose == 2;
        Dose03 = dose == 3;
        Aplicacao.DefinirDoseTeorica(valor);
    }

    /// <summary>
    /// The command toggles the status, and only a status that is on afterwards counts. Marking
    /// TestCompleted is what makes leaving ask to save; nothing is marked and no pop-up shows when
    /// the command leaves it off.
    /// </summary>
    private void LoadTank_Click(object? sender, RoutedEventArgs e)
    {
        Aplicacao.ComandoAlterarStatus.Execute(null);
        if (!Aplicacao.Controlador.StatusControlador.Status)
            return;
        ModeloApresentacao.TesteInicializado = true;
        ModeloApresentacao.TestCompleted = true;
        PopUp("AtencaoTesteCarregadoPopUp").OpenDialogCommand.Execute(null);
    }

    private void SaveButtonTapped(object? sender, TappedEventArgs e) => SalvarPulsos();

    /// <summary>
    /// The collected value is what one nozzle gave in one minute; without it nothing is saved.
    /// </summary>
    private bool SalvarPulsos()
    {
        // Null, zero, negative and NaN all fail "is not > 0" and open the warning.
        var litros = this.FindControl<FloatNumericNullTextBox>("ValorColetadoBicosINPUT")!.ValorNumerico;
        if (litros is not > 0)
        {
            PopUp("AtencaoVolumeNaoInformadoPopUp").OpenDialogCommand.Execute(null);
            return false;
        }
        // A failed save returns false without a pop-up, and TestCompleted stays set.
        if (!Aplicacao.SalvarPulsosPorLitro(Aplicacao.CalcularPulsosPorLitro(litros.Value)))
            return false;
        // Saved: leaving no longer asks, until the switch starts another test.
        ModeloApresentacao.TestCompleted = false;
        PopUp("SalvarPopUp").OpenDialogCommand.Execute(null);
        return true;
    }

    private static class Recursos
    {
        // No art exists for these icons: blank geometries.
        public static object CriarIconeLitros(IServiceProvider? _) => new StreamGeometry();
        public static object CriarIconeTanqueReal(IServiceProvider? _) => new StreamGeometry();
        public static object CriarIconeTanqueTeorico(IServiceProvider? _) => new StreamGeometry();
        public static object CriarIconeCheck(IServiceProvider? _) => new StreamGeometry();
        public static object CriarIconeDose(IServiceProvider? _) => new StreamGeometry();

        /// <summary>
        /// Each pop-up template builds fresh content, buttons and inlines every time it is shown.
        /// </summary>
        public static object CriarPopUpAtencaoTesteCarregado(IServiceProvider? _) => new FuncDataTemplate<object>((_, _) => CriarConteudoPopUp(PulvRecurso.Atencao,
            new InlineCollection { PulvRecurso.OTesteDeCalibracaoEstaCarregando },
            CriarBotao(PulvRecurso.ConfigControlFluxoIncrementalPopupFechar)));

        public static object CriarPopUpAtencaoVolumeNaoInformado(IServiceProvider? _) => new FuncDataTemplate<object>((_, _) => CriarConteudoPopUp(PulvRecurso.Atencao,
            new InlineCollection { PulvRecurso.PopUpValorNegativoOuNulo, new LineBreak(), PulvRecurso.PopUpValorNegativoOuNuloPt2 },
            CriarBotao(PulvRecurso.ConfigControlFluxoIncrementalPopupFechar)));

        /// <summary>
        /// Both buttons also close this dialog through the binding set in CriarBotao.
        /// </summary>
        public static object CriarPopUpSairSemSalvar(IServiceProvider? _) => new FuncDataTemplate<object>((_, _) =>
        {
            var botaoNao = CriarBotao(PulvRecurso.ConfigControlFluxoIncrementalPopupNao, 0xFFEFEFEF);
            botaoNao.Margin = new Thickness(0, 0, 32, 0);
            // Leaves without saving. When no ApresentacaoTesteDeCalibracao is above the button,
            // nothing happens.
            botaoNao.Click += (s, _) => Tela(s)?.ModeloApresentacao.ComandoVoltar.Execute(null);
            var botaoSalvar = CriarBotao(PulvRecurso.Salvar);
            botaoSalvar.Click += (s, _) =>
            {
                // Leaves only when the save succeeds. A missing volume opens its warning from
                // SalvarPulsos, and the screen stays.
                if (Tela(s) is { } tela && tela.SalvarPulsos())
                    tela.ModeloApresentacao.ComandoVoltar.Execute(null);
            };
            return CriarConteudoPopUp(PulvRecurso.Atencao, new InlineCollection
            {
                PulvRecurso.NaoSalvouCalibracaoPt1, " ",
                new Run(PulvRecurso.NaoSalvouCalibracaoPt2) { Foreground = new ImmutableSolidColorBrush(0xFF5DE4FF) }, " ",
                PulvRecurso.NaoSalvouCalibracaoPt3, new LineBreak(),
                PulvRecurso.NaoSalvouCalibracaoPt4, " ",
                new Run(PulvRecurso.NaoSalvouCalibracaoPt5) { Foreground = new ImmutableSolidColorBrush(0xFF5DE4FF) }
            }, botaoNao, botaoSalvar);
        });

        public static object CriarPopUpSalvar(IServiceProvider? _) => new FuncDataTemplate<object>((_, _) => CriarConteudoPopUp(
            PulvRecurso.ConfigControlFluxoIncrementalPopupSucesso,
            new InlineCollection { PulvRecurso.ConfigControlFluxoIncrementalPopupSalvas },
            CriarBotao(PulvRecurso.ConfigControlFluxoIncrementalPopupFechar)));

        /// <summary>
        /// The dialog content must sit in the screen's logical tree, or this gives null.
        /// </summary>
        private static ApresentacaoTesteDeCalibracao? Tela(object? botao)
            => (botao as ILogical)?.FindLogicalAncestorOfType<ApresentacaoTesteDeCalibracao>();

        /// <summary>
        /// When no DialogHost is a logical ancestor, the close binding finds nothing.
        /// </summary>
        private static VButton CriarBotao(string texto, uint fundo = 0xFF5DE4FF)
        {
            var botao = new VButton
            {
                Width = 350,
                Height = 70,
                FontWeight = FontWeight.SemiBold,
                VCornerRadius = new CornerRadius(8),
                VFontSize = 34,
                VNormalBackground = new ImmutableSolidColorBrush(fundo),
                VNormalForeground = new ImmutableSolidColorBrush(0xFF000000),
                VPressedBackground = new ImmutableSolidColorBrush(0xFF43B6DB),
                VPressedForeground = new ImmutableSolidColorBrush(0xFF000000),
                VText = texto,
                VTextHorizontalAlignment = HorizontalAlignment.Center,
                VTextVerticalAlignment = VerticalAlignment.Center
            };
            // Closes the dialog host the pop-up content sits under.
            botao.Bind(Button.CommandProperty, new Binding(nameof(DialogHost.CloseDialogCommand))
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(DialogHost), Tree = TreeType.Logical }
            });
            return botao;
        }

        /// <summary>
        /// A single 1280x800 cell: the blurred backdrop first, the box with title, message and
        /// buttons centred over it.
        /// </summary>
        private static Grid CriarConteudoPopUp(string titulo, InlineCollection mensagem, params VButton[] botoes)
        {
            var grade = new Grid
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                ColumnDefinitions = new ColumnDefinitions { new ColumnDefinition(new GridLength(1280, GridUnitType.Pixel)) },
                RowDefinitions = new RowDefinitions { new RowDefinition(new GridLength(800, GridUnitType.Pixel)) }
            };
            grade.Children.Add(new Border
            {
                Width = 1280,
                Height = 800,
                Background = new ImmutableSolidColorBrush(0xFF132E41),
                Effect = new BlurEffect { Radius = 30 },
                Opacity = 0.8
            });

            var texto = new TextBlock
            {
                Margin = new Thickness(0, 0, 0, 36.5),
                HorizontalAlignment = HorizontalAlignment.Center,
                FontSize = 28,
                Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                TextAlignment = TextAlignment.Center,
                Inlines = mensagem
            };

            var linhaBotoes = new StackPanel { HorizontalAlignment = HorizontalAlignment.Center, Orientation = Orientation.Horizontal };
            // Buttons are laid out left to right in the order given. None gives an empty row.
            linhaBotoes.Children.AddRange(botoes);

            var painel = new StackPanel();
            painel.Children.Add(new TextBlock
            {
                Margin = new Thickness(0, 24, 0, 24),
                HorizontalAlignment = HorizontalAlignment.Center,
                FontSize = 48,
                FontWeight = FontWeight.Bold,
                Foreground = new ImmutableSolidColorBrush(0xFFFFFFFF),
                Text = titulo
            });
            painel.Children.Add(texto);
            painel.Children.Add(linhaBotoes);

            grade.Children.Add(new Border
            {
                Width = 860,
                Height = 293,
                Background = new ImmutableSolidColorBrush(0xFF101010),
                CornerRadius = new CornerRadius(12),
                Child = painel
            });
            return grade;
        }
    }
}
