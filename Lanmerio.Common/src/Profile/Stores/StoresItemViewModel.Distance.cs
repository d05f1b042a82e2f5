using System.Globalization;

namespace Lanmerio.Common.Profile.Stores
{
    public partial class StoresItemViewModel
    {
        /// <summary>
        /// Empty when the list was searched without a position; over 5 km collapses to one text,
        /// otherwise two decimals with a dot, as on the store details screen.
        /// </summary>
        private string GetDistanceText()
        {
            if (!_store.Distance.HasValue)
            {
                return string.Empty;
            }

            var distance = _store.Distance.Value;
            return distance > 5 ? "более 5 км" : $"{distance.ToString("0.00", CultureInfo.InvariantCulture)} км";
        }
    }
}
