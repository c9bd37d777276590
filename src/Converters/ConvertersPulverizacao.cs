using System.Globalization;
using Avalonia.Data.Converters;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Mass;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Maquina.Controladores.Apresentacao.Pulverizacao.Configuracao.Converters
{
    /// <summary>
    /// Conversores destinados para a apresentação de varios dados da maquina
    /// </summary>
    public static class ConvertersPulverizacao
    {
        /// <summary>
        /// Conversor de nullable int para nullabe string
        /// </summary>
        public static FuncValueConverter< int?, string> IntNullToStringConverter { get; } = new(
                    num => (num?.ToString(CultureInfo.InvariantCulture) ?? string.Empty)
        );

        /// <summary>
        /// Conversor de float? para string
        /// </summary>
        public static FuncValueConverter<float?, string> FloatNullToStringConverter { get; } = new(
                num => num == null ? string.Empty : float.Round(num.Value, 2).ToString(CultureInfo.InvariantCulture)
        );

        /// <summary>
        /// Conversor de float para string
        /// </summary>
        public static FuncValueConverter<float, string> FloatToStringConverter { get; } = new(
                num => float.Round(num, 2).ToString(CultureInfo.InvariantCulture)
        );

        /// <summary>
        /// Conversor de um float para um boolean a partir da igualdade de zero
        /// </summary>
        public static FuncValueConverter<float, bool> FloatToBoolEqualConverter { get; } = new(
                num => num == 0f
        );

        /// <summary>
        /// Conversor de um float para um boolean a partir da diferença de zero
        /// </summary>
        public static FuncValueConverter<float, bool> FloatToBoolUnequalConverter { get; } = new(
                        num => num != 0f
        );

        /// <summary>
        /// Converte um float para string acompanhada da metrica de hectares
        /// </summary>
        public static FuncValueConverter<float?, string> HactarPorHoraConverter { get; } = new(
            num => (num == null ? 0.ToString() : (num.Value * 1000f / 10000f).ToString("F2", CultureInfo.InvariantCulture)) + " ha/h"
        );
        
        /// <summary>
        /// Converte um byte para string
        /// </summary>
        public static FuncValueConverter<byte?, string> ByteToStringConverter { get; } = new(
            num => num == null ? "0" : $"{num}"
        );

        /// <summary>
        /// Converte um Kilometre para string acompanhada da metrica de hectares
        /// </summary>
        public static FuncValueConverter<Kilometre?, string> HactarConverter { get; } = new(
            num => (num == null ? 0.ToString() : (num.Value.Value * 1000d / 10000d).ToString("F2", CultureInfo.InvariantCulture)) + " ha"
        );

        /// <summary>
        /// Converte um KilometerPerHour para float
        /// </summary>
        public static FuncValueConverter<KilometrePerHour?, float?> KilometerPerHourToFloatConverter { get; } = new(
                num => (num == null ? 0f : (int)num.Value.Value) 
        );

        /// <summary>
        /// Converte um tempo em segundo para hora
        /// </summary>
        public static FuncValueConverter<Second?, string> SecondToHourToStringConverter { get; } = new(
                num =>
                {
                    // A missing time shows as zero hours and zero minutes.
                    if (num == null) return "00:00";
                    float value = num.Value.Value;
                    // Hours are not wrapped at 24, so a long time keeps counting up. For example,
                    // 90000 s gives 25.
                    int horas = (int)(value / 3600f);
                    // Only the remainder under one hour is left for the minutes.
                    value %= 3600;
                    // Minutes are truncated and leftover seconds are dropped. For example, 3725 s
                    // shows as 01:02.
                    int minutos = (int)(value / 60);
                    // Values under 10 get a leading zero. Hours of 100 or more print with all
                    // their digits.
                    string textoHoras = (horas < 10 ? $"0{horas}" : $"{horas}");
                    string textoMinutos = (minutos < 10 ? $"0{minutos}" : $"{minutos}");
                    return $"{textoHoras}:{textoMinutos}";
                }
                        
        );

        /// <summary>
        /// Converte um <see cref="byte"/> a partir de um componente do enum <see cref="byte"/>
        /// </summary>
        public static FuncValueConverter<byte?, bool> EnumConverterByteBoolConverter { get; } = new
            (
            (byte? state) =>
            {
                // A null state counts as false.
                if (state == null) return false;
                // Only the values 2 and 3 give true. Every other byte gives false.
                return state == 2 || state == 3;
            }
            );
    }
}
