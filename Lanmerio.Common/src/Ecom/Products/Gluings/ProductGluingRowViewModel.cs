/*
 * Bindable row that shows one gluing property's title with its list of value view models. The row
 * is built once from a title and a sequence of values, and its setters are private, so it does not
 * change after construction.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Products.Modifications;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerio.Common.Ecom.Products.Gluings
{
    public class ProductGluingRowViewModel : BaseItemViewModel
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            private set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        private List<GluingValueViewModel> _values;

        public List<GluingValueViewModel> Values
        {
            get { return _values; }
            private set
            {
                // A reference comparison through the getter, so it only skips assigning the very
                // same list instance.
                if (object.Equals(Values, value)) return;
                _values = value;
                RaisePropertyChanged("Values");
            }
        }

        public ProductGluingRowViewModel(string title, IEnumerable<GluingValueViewModel> values)
        {
            // A colon is appended, so a title of "Color" is shown as "Color:".
            Title = $"{title}:";
            // ToList copies the sequence, so later changes to the source enumerable do not reach
            // this row; passing a null sequence throws here.
            Values = values.ToList();
        }

        public void OnSelectValue(ModificationValueViewModel selected)
        {
        }
    }
}
