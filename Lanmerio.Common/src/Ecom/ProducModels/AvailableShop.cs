/*
 * Bindable model of one shop's availability for a product, holding shop id, name, address,
 * quantity, quantity text, working text and two flags. Each setter first compares the new value
 * with the current one and returns early when they match, so PropertyChanged fires only on a real
 * change and bound views skip redundant refreshes. Strings are compared ordinally, so "Shop" and
 * "shop" count as different and do raise an event. No property is derived from another: QtyText
 * and IsLessOrEqualTwo are set by callers and are not kept in step with Qty here.
 */
using System.ComponentModel;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class AvailableShop : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int? _id;
        public int? Id
        {
            get { return _id; }
            set
            {
                // Nullable Equals treats null and null as equal and null and 5 as unequal without
                // throwing, so assigning null twice raises the event once.
                if (Id.Equals(value))
                {
                    return;
                }

                _id = value;
                NotifyPropertyChanged(nameof(Id));
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal comparison is case-sensitive and culture-independent; a null string
                // equals only another null.
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;
                NotifyPropertyChanged(nameof(Name));
            }
        }

        private string _addressString;
        public string AddressString
        {
            get { return _addressString; }
            set
            {
                if (string.Equals(_addressString, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _addressString = value;
                NotifyPropertyChanged(nameof(AddressString));
            }
        }

        private bool _applied;
        public bool Applied
        {
            get { return _applied; }
            set
            {
                if (_applied == value) return;
                _applied = value;
                NotifyPropertyChanged(nameof(Applied));
            }
        }

        private double? _qty;
        public double? Qty
        {
            get { return _qty; }
            set
            {
                // Nullable double equality goes through double.Equals, so null matches null and
                // 2.0 matches 2.0, and a repeated assignment raises no event.
                if (Qty.Equals(value))
                {
                    return;
                }

                _qty = value;
                NotifyPropertyChanged(nameof(Qty));
            }
        }

        private string _working;
        public string Working
        {
            get { return _working; }
            set
            {
                if (string.Equals(_working, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _working = value;
                NotifyPropertyChanged(nameof(Working));
            }
        }

        private bool _isLessOrEqualTwo;
        public bool IsLessOrEqualTwo
        {
            get { return _isLessOrEqualTwo; }
            set
            {
                if (_isLessOrEqualTwo == value) return;
                _isLessOrEqualTwo = value;
                NotifyPropertyChanged(nameof(IsLessOrEqualTwo));
            }
        }

        private string _qtyText;
        public string QtyText
        {
            get { return _qtyText; }
            set
            {
                if (string.Equals(_qtyText, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _qtyText = value;
                NotifyPropertyChanged(nameof(QtyText));
            }
        }

        /// <summary>
        /// The null-conditional call makes raising a no-op when nothing is subscribed, and being
        /// protected lets subclasses raise events for their own properties.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
