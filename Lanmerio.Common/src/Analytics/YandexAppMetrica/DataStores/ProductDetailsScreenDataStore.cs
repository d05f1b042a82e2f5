namespace Lanmerio.Common.Analytics.YandexAppMetrica.DataStores
{
    /// <summary>
    /// Titles of the last two product detail screens shown; empty until one is set.
    /// </summary>
    public class ProductDetailsScreenDataStore
    {
        private string _current = string.Empty;
        private string _previous = string.Empty;

        public void SetTitle(string title)
        {
            _previous = _current;
            _current = title ?? string.Empty;
        }

        public string GetCurrentProductTitle() => _current;

        public string GetPreviousProductTitle() => _previous;
    }
}
