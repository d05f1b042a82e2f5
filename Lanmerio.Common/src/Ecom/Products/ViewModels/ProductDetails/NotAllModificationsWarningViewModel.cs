/*
 * Holds a warning with fixed text that can be switched on and off. IsEnabled is set through
 * SetProperty, and ModificationsViewModel watches it through OnPropertyChanges to feed its
 * pickers.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class NotAllModificationsWarningViewModel : NotifyPropertyChanged
    {
        #region Properties

        private bool _isEnabled;
        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public string Text => "Выберите цвет и укажите размер для добавления в корзину!";

        #endregion
    }
}
