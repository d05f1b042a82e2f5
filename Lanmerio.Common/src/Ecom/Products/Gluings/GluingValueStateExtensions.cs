/*
 * Maps integer codes to gluing value states and defines a bindable view model for one gluing
 * value. ToState turns 0 into Selected, 1 into Default, and every other integer, negatives
 * included, into GrayedOut. GluingValueViewModel receives its value, product code and state in the
 * constructor. Its setters are private and raise change notifications only when the value actually
 * differs.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Products.Modifications;
using System;

namespace Lanmerio.Common.Ecom.Products.Gluings
{
    public static class GluingValueStateExtensions
    {
        /// <summary>
        /// For example 2, 7 and -1 all give GrayedOut; only 0 and 1 have states of their own.
        /// </summary>
        public static GluingValueState ToState(this int x)
        {
            switch (x)
            {
                case 0:
                    return GluingValueState.Selected;
                case 1:
                    return GluingValueState.Default;
                default:
                    return GluingValueState.GrayedOut;
            }
        }
    }

    /// <summary>
    /// Bindable view model for one gluing value shown in a row, carrying the value text, the
    /// product code it leads to and its display state.
    /// </summary>
    public class GluingValueViewModel : BaseItemViewModel
    {
        private GluingValueState _state;
        private string _value;
        public GluingValueState State
        {
            get { return _state; }
            private set
            {
                if (_state == value) return;
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        public string Value
        {
            get { return _value; }
            private set
            {
                // Ordinal comparison is case-sensitive, so only an exact match skips the
                // notification.
                if (string.Equals(_value, value, StringComparison.Ordinal))
                {
                    return;
                }

                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        private string _productCode;
        public string ProductCode
        {
            get { return _productCode; }
            private set
            {
                if (string.Equals(_productCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                _productCode = value;
                RaisePropertyChanged("ProductCode");
            }
        }

        /// <summary>
        /// This constructor is the only caller of the private setters, so all three properties keep
        /// their constructed values for the life of the object.
        /// </summary>
        public GluingValueViewModel(string value, string productCode, GluingValueState state)
        {
            Value = value;
            ProductCode = productCode;
            State = state;
        }
    }
}
