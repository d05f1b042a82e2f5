namespace Lanmerio.Common.Analytics.YandexAppMetrica.DataStores
{
    /// <summary>
    /// Title of the catalog list shown last; empty until one is set.
    /// </summary>
    public class ProductsListDataStore
    {
        private string _title = string.Empty;

        public void SetTitle(string title) => _title = title ?? string.Empty;

        public string GetTitle() => _title;
    }
}
