/*
 * Nutrition values with nullable proteins, fats, carbs and calories, so an unknown value stays
 * distinct from zero.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class EnergyValue
    {
        public float? Proteins { get; set; }

        public float? Fats { get; set; }

        public float? Carbs { get; set; }

        public float? Calories { get; set; }
    }
}
