/*
 * Formats a product's nutrition values per 100 g for the product card. Each of proteins, fats,
 * carbohydrates and calories has its own availability flag, title and text; the text is empty when
 * the value is missing, and the whole block is visible when at least one value exists.
 */
using System.Globalization;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    /// <summary>
    /// The nutrition block of the product card: proteins, fats, carbohydrates and calories per
    /// 100 g. Each row shows only when its value is known; the block hides without any.
    /// </summary>
    public class ProductDetailsNutrientsElementViewModel : ElementViewModel
    {
        /// <summary>
        /// A fixed Russian culture gives a decimal comma whatever the device's culture is.
        /// </summary>
        private static readonly CultureInfo Russian = new CultureInfo("ru-RU");

        private readonly EnergyValue _energyValue;

        public ProductDetailsNutrientsElementViewModel(Product product)
        {
            // A null product or a product without EnergyValue leaves this null, so every row is
            // unavailable and IsVisible is false.
            _energyValue = product?.EnergyValue;
        }

        public bool IsVisible => ProteinsAvailable || FatsAvailable || CarbsAvailable || CaloriesAvailable;

        public string Title => "Пищевая ценность на 100 г";

        public bool ProteinsAvailable => _energyValue?.Proteins != null;

        public string ProteinsTitle => "Белки";

        public string Proteins => Grams(_energyValue?.Proteins);

        public bool FatsAvailable => _energyValue?.Fats != null;

        public string FatsTitle => "Жиры";

        public string Fats => Grams(_energyValue?.Fats);

        public bool CarbsAvailable => _energyValue?.Carbs != null;

        public string CarbsTitle => "Углеводы";

        public string Carbs => Grams(_energyValue?.Carbs);

        public bool CaloriesAvailable => _energyValue?.Calories != null;

        public string CaloriesTitle => "Калорийность";

        public string Calories => _energyValue?.Calories == null ? string.Empty : $"{_energyValue.Calories.Value.ToString("0.#", Russian)} ккал";

        /// <summary>
        /// The "0.#" format keeps at most one decimal and drops a trailing zero: 12.0 gives "12 г"
        /// and 3.14 gives "3,1 г".
        /// </summary>
        private static string Grams(float? value) => value == null ? string.Empty : $"{value.Value.ToString("0.#", Russian)} г";
    }
}
