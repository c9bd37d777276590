using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Mass;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Xunit;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Tests;

public class ConvertersTests
{
    private static object? Ida(IValueConverter conversor, object? valor)
        => conversor.Convert(valor, typeof(object), null, CultureInfo.InvariantCulture);

    private static object? Volta(IValueConverter conversor, object? valor)
        => conversor.ConvertBack(valor, typeof(object), null, CultureInfo.InvariantCulture);

    [Theory]
    [InlineData(5f, "#FF75CE27")]
    [InlineData(-5f, "#FF75CE27")]
    [InlineData(5.01f, "#FFFFC140")]
    [InlineData(-10f, "#FFFFC140")]
    [InlineData(10.5f, "#FFFF575D")]
    [InlineData(float.NaN, "#FFFF575D")]
    [InlineData(3d, "#FFFF575D")]
    public void ConvertFloatToColor_pinta_o_desvio_pela_distancia_de_zero(object valor, string cor)
        => Assert.Equal(Color.Parse(cor), ((ISolidColorBrush)Ida(new ConvertFloatToColor(), valor)!).Color);

    [Fact]
    public void ConvertFloatToString_mostra_com_ponto_e_le_de_volta_com_tres_casas()
    {
        var conversor = new ConvertFloatToString();
        Assert.Equal(string.Empty, Ida(conversor, null));
        Assert.Equal("1.5", Ida(conversor, 1.5f));
        Assert.Equal("2.25", Ida(conversor, 2.25d));
        Assert.Equal(7, Ida(conversor, 7));

        Assert.Equal(0f, Volta(conversor, null));
        Assert.Equal(0f, Volta(conversor, ""));
        Assert.Equal(0f, Volta(conversor, 12));
        Assert.Equal(1.5m, Volta(conversor, "1,5"));
        Assert.Equal(1.234m, Volta(conversor, "1.2345"));
        Assert.Equal(0f, Volta(conversor, "1,234.5"));
    }

    [Fact]
    public void ConverterKgToString_escreve_invariante_e_le_zero_quando_nao_entende()
    {
        var conversor = new ConverterKgToString();
        Assert.Equal(string.Empty, Ida(conversor, null));
        Assert.Equal(3f, Ida(conversor, 3f));
        Assert.Equal("2.5", Ida(conversor, new Kilogram(2.5f)));

        Assert.Equal(Kilogram.Zero, Volta(conversor, ""));
        Assert.Equal(Kilogram.Zero, Volta(conversor, "abc"));
        Assert.Equal(new Kilogram(12f), Volta(conversor, "12"));

        var cultura = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
        try { Assert.Equal(new Kilogram(1.5f), Volta(conversor, Ida(conversor, new Kilogram(1.5f)))); }
        finally { CultureInfo.CurrentCulture = cultura; }
    }

    [Fact]
    public void ConvertersPulverizacao_formatam_cada_grandeza()
    {
        Assert.Equal("", Ida(ConvertersPulverizacao.IntNullToStringConverter, null));
        Assert.Equal("42", Ida(ConvertersPulverizacao.IntNullToStringConverter, 42));
        Assert.Equal("", Ida(ConvertersPulverizacao.FloatNullToStringConverter, null));
        Assert.Equal("1.23", Ida(ConvertersPulverizacao.FloatNullToStringConverter, 1.234f));
        Assert.Equal("2.57", Ida(ConvertersPulverizacao.FloatToStringConverter, 2.567f));
        Assert.Equal(true, Ida(ConvertersPulverizacao.FloatToBoolEqualConverter, 0f));
        Assert.Equal(false, Ida(ConvertersPulverizacao.FloatToBoolUnequalConverter, 0f));
        Assert.Equal(true, Ida(ConvertersPulverizacao.FloatToBoolUnequalConverter, 0.1f));
        Assert.Equal("0 ha/h", Ida(ConvertersPulverizacao.HactarPorHoraConverter, null));
        Assert.Equal("1.50 ha/h", Ida(ConvertersPulverizacao.HactarPorHoraConverter, 15f));
        Assert.Equal("0", Ida(ConvertersPulverizacao.ByteToStringConverter, null));
        Assert.Equal("7", Ida(ConvertersPulverizacao.ByteToStringConverter, (byte)7));
        Assert.Equal("0 ha", Ida(ConvertersPulverizacao.HactarConverter, null));
        Assert.Equal("25.00 ha", Ida(ConvertersPulverizacao.HactarConverter, new Kilometre(250f)));
        Assert.Equal(12f, Ida(ConvertersPulverizacao.KilometerPerHourToFloatConverter, new KilometrePerHour(12.9f)));
        Assert.Equal(0f, Ida(ConvertersPulverizacao.KilometerPerHourToFloatConverter, null));
    }

    [Theory]
    [InlineData(null, "00:00")]
    [InlineData(3725f, "01:02")]
    [InlineData(90000f, "25:00")]
    [InlineData(360000f, "100:00")]
    public void SecondToHourToStringConverter_conta_horas_sem_voltar_a_zero(float? segundos, string texto)
        => Assert.Equal(texto, Ida(ConvertersPulverizacao.SecondToHourToStringConverter, segundos is { } s ? new Second(s) : null));

    [Theory]
    [InlineData(null, false)]
    [InlineData((byte)1, false)]
    [InlineData((byte)2, true)]
    [InlineData((byte)3, true)]
    [InlineData((byte)4, false)]
    public void EnumConverterByteBoolConverter_so_aceita_dois_e_tres(byte? estado, bool esperado)
        => Assert.Equal(esperado, Ida(ConvertersPulverizacao.EnumConverterByteBoolConverter, estado));

    [Theory]
    [InlineData(0, 1, 40)]
    [InlineData(9, 1, 40)]
    [InlineData(10, 2, 10)]
    [InlineData(19, 3, 10)]
    public void Secoes_se_dividem_em_linhas_e_a_margem_as_afasta_dos_botoes(int secoes, int linhas, double margemInferior)
    {
        Assert.Equal(linhas, Ida(new RowSplitConverter(), secoes));
        Assert.Equal(new Thickness(150, 0, 150, margemInferior), Ida(new MarginSplitConverter(), secoes));
    }
}
