// Stand-in for the maker's control library: a numeric text box for a float? (empty = null; dot or comma as decimal separator).
using System.Globalization;
using Avalonia;
using Avalonia.Data;

namespace Solribex.Apresentacao.Avalonia.Inputs.TextBoxTypes.NumericNullTextBoxes;

public class FloatNumericNullTextBox : TextBoxProperties
{
    public static readonly StyledProperty<float?> ValorNumericoProperty = AvaloniaProperty.Register<FloatNumericNullTextBox, float?>(nameof(ValorNumerico), defaultBindingMode: BindingMode.TwoWay);
    public static readonly StyledProperty<bool> VAcceptNegativeProperty = AvaloniaProperty.Register<FloatNumericNullTextBox, bool>(nameof(VAcceptNegative), true);

    public float? ValorNumerico { get => GetValue(ValorNumericoProperty); set => SetValue(ValorNumericoProperty, value); }
    public bool VAcceptNegative { get => GetValue(VAcceptNegativeProperty); set => SetValue(VAcceptNegativeProperty, value); }

    private string _ultimoTexto = "";

    protected override string? TextoAtual()
    {
        var atual = CaixaDeTexto?.Text;
        return Ler(atual, out var lido) && lido == ValorNumerico ? atual : ValorNumerico?.ToString(CultureInfo.InvariantCulture);
    }

    protected override void AoDigitar(string texto)
    {
        var valido = texto.Length == 0 || (texto.All(c => char.IsDigit(c) || c is '.' or ',' or '-')
            && texto.LastIndexOf('-') <= 0 && texto.Count(c => c is '.' or ',') <= 1 && (VAcceptNegative || !texto.StartsWith('-')));
        if (!valido)
        {
            CaixaDeTexto!.Text = _ultimoTexto;
            CaixaDeTexto.CaretIndex = _ultimoTexto.Length;
            return;
        }
        _ultimoTexto = texto;
        if (texto.Length == 0) SetCurrentValue(ValorNumericoProperty, null);
        else if (Ler(texto, out var valor)) SetCurrentValue(ValorNumericoProperty, valor);
    }

    private static bool Ler(string? texto, out float? valor)
    {
        valor = null;
        if (string.IsNullOrEmpty(texto)) return true;
        if (!float.TryParse(texto.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var lido)) return false;
        valor = lido;
        return true;
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == ValorNumericoProperty) MostrarValor();
    }
}
