/*
 * Represents one selectable payment option in a list. It carries the option's DTO, display name,
 * formatted and numeric price, quantity and payment type, plus selection, active and visibility
 * flags. Each setter compares the new value with the stored one and raises PropertyChanged only
 * when they differ, so assigning the same value twice notifies once. The class implements
 * INotifyPropertyChanged by hand and also carries the PropertyChanged.Fody attribute.
 */
using System.ComponentModel;

using PropertyChanged;

using Lanmerio.Common.Extensions;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Cart.Enums;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    [AddINotifyPropertyChangedInterface]
	public class PaymentMethodItemViewModel : INotifyPropertyChanged
	{
        public event PropertyChangedEventHandler PropertyChanged;

		private PaymentMethodDto _paymentMethodDto;
		public PaymentMethodDto PaymentMethodDto
        {
            get => _paymentMethodDto;
            set
            {
                // object.Equals treats two nulls as equal and otherwise uses the DTO's Equals, so
                // an equal but distinct DTO instance raises no event.
                if (Equals(_paymentMethodDto, value))
                {
                    return;
                }
                _paymentMethodDto = value;
                OnPropertyChanged (nameof(PaymentMethodDto));
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                OnPropertyChanged (nameof(IsSelected));
            }
        }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive == value)
                {
                    return;
                }
                _isActive = value;
                OnPropertyChanged (nameof(IsActive));
            }
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value)
                {
                    return;
                }
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                // string.Equals is ordinal and null-safe, so setting null over null is silent,
                // while setting an empty string over null notifies.
                if (string.Equals(_name, value))
                {
                    return;
                }
                _name = value;
                OnPropertyChanged (nameof(Name));
            }
        }

        private string _price;
        public string Price
        {
            get => _price;
            set
            {
                if (string.Equals(_price, value))
                {
                    return;
                }
                _price = value;
                OnPropertyChanged (nameof(Price));
            }
        }

        private decimal _priceValue;
        public decimal PriceValue
        {
            get => _priceValue;
            set
            {
                // Decimal equality is by value, so changing 1.0m to 1.00m counts as equal and
                // raises nothing.
                if (decimal.Equals(_priceValue, value))
                {
                    return;
                }
                _priceValue = value;
                OnPropertyChanged (nameof(PriceValue));
            }
        }

        private int _quantity;
        public int Quantity
        {
            get => _quantity;
            set
            {
                if (_quantity == value)
                {
                    return;
                }
                _quantity = value;
                // QuantityText is computed from Quantity and has no setter, so its change is
                // raised here; without this line, bindings to QuantityText would keep the old
                // text.
                OnPropertyChanged (nameof(QuantityText));
                OnPropertyChanged (nameof(Quantity));
            }
        }

        public string QuantityText => Quantity.ToProductsCount();

        private PaymentType _paymentType;
        public PaymentType PaymentType
        {
            get => _paymentType;
            set
            {
                if (_paymentType == value)
                {
                    return;
                }
                _paymentType = value;
                OnPropertyChanged (nameof(PaymentType));
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
