// Stand-in for the maker's units library: each dimension is a value in its base unit.
namespace Solribex.Mathematics.Model.Dimensions.Mass
{
    public readonly record struct Kilogram(float Value)
    {
        public static Kilogram Zero { get; } = new(0f);
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Length
{
    public readonly record struct Kilometre(float Value)
    {
        public static Kilometre Zero { get; } = new(0f);
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Speed
{
    public readonly record struct KilometrePerHour(float Value)
    {
        public static KilometrePerHour Zero { get; } = new(0f);
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Time
{
    public readonly record struct Second(float Value)
    {
        public static Second Zero { get; } = new(0f);
    }
}
