/*
 * A filter that is either on or off, with IsChecked as its only state. When checked, it is read
 * out as a key/value pair keyed by the filter's Url, or by its Code when Url is null. When
 * unchecked, it is read out as null. Its display text is a fixed prefix plus the filter name, with
 * one code that gets fixed text instead. Copy rebuilds the checked state through the same read and
 * write methods.
 */
using Lanmerio.Common.Ecom.ProducModels.Filters;
using System;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
    public class ProductCheckFilterItemViewModel : BaseProductFilterItemViewModel
    {
        /// <summary>
        /// GetSelectedFilterText compares Filter.Code against this value to pick the fixed text.
        /// </summary>
        private const string PROMO_ONLY_CODE = "promo_only";
        private const string PROMO_ONLY_TEXT = "Только со скидкой";
        private const string TEXT_PREFIX = "Только ";

        private string _title;

        public ProductCheckFilterItemViewModel(IProductFilterObserver observer, ProductFilter filter) : base(observer, filter)
        {
            Title = Filter.Name;
            // Sets the field directly, so construction raises no notification and does not call
            // the observer.
            _isChecked = false;
        }

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;

                RaisePropertyChanged(nameof(Title));
            }
        }

        private bool _isChecked;

        public bool IsChecked
        {
            get => _isChecked;
            // Only an actual change raises the notification and calls the observer.
            set
            {
                if (_isChecked == value) return;

                _isChecked = value;

                RaisePropertyChanged("IsChecked");
                RaiseFilterChanged();
            }
        }

        /// <summary>
        /// For example, a checked filter with Url null and Code "x" gives ("x", true); any
        /// unchecked filter gives null.
        /// </summary>
        public override Tuple<string, object> GetSelectedFilter() =>
           IsChecked ? Tuple.Create(Filter.Url ?? Filter.Code, (object)IsChecked) : null;

        /// <summary>
        /// The text does not depend on IsChecked; both tuple items hold the same string.
        /// </summary>
        public override Tuple<string, string> GetSelectedFilterText()
        {
            if (Filter.Code == PROMO_ONLY_CODE)
            {
                return Tuple.Create(PROMO_ONLY_TEXT, PROMO_ONLY_TEXT);
            }

            // For example, a Name of "Foo" gives TEXT_PREFIX followed by "Foo".
            var title = TEXT_PREFIX + Filter.Name;
            return Tuple.Create(title, title);
        }

        public override void SetSelectedFilter(Tuple<string, object> selectedValues)
        {
            // A null tuple, or a value that is not a bool, is ignored; a bool goes through
            // IsChecked, so a real change also calls the observer.
            if (selectedValues != null && selectedValues.Item2 is bool value) IsChecked = value;
        }

        public override void Restore(KeyValuePair<string, object> selectedFilter)
        {
            // The key is carried along but ignored; only a bool value has any effect.
            SetSelectedFilter(Tuple.Create(selectedFilter.Key, selectedFilter.Value));
        }

        public override void ResetFilter(bool raiseFilterChanged = false)
        {
            // Bypasses the setter, so the observer is called only when raiseFilterChanged is true;
            // the property notification is raised even if the filter was already unchecked.
            _isChecked = false;
            RaisePropertyChanged(nameof(IsChecked));

            if (raiseFilterChanged) RaiseFilterChanged();
        }

        public override BaseProductFilterItemViewModel Copy()
        {
            var itemCopy = new ProductCheckFilterItemViewModel(_observer, Filter);
            // An unchecked source yields null, so the copy stays unchecked. A checked source sets
            // IsChecked on the copy, which calls the shared observer with the copy.
            itemCopy.SetSelectedFilter(GetSelectedFilter());
            return itemCopy;
        }
    }
}
