/*
 * Turns a stored card into an item for a card list. The constructor copies the id and scheme and
 * builds a masked, space-grouped card number, and each property raises a change notice only when
 * its value really changes.
 */
using System;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.UserCards
{
    public class CardItemViewModel : BaseItemViewModel
    {
        /// <summary>
        /// Backing field for IsRemoving; it starts false.
        /// </summary>
        private bool _isEditing;
        public bool IsRemoving
        {
            get => _isEditing;
            set
            {
                if (_isEditing == value) return;
                _isEditing = value;
                RaisePropertyChanged();
            }
        }

        public CardItemViewModel(CardModel model) 
        {
            Id = model.Id;
            // Each underscore becomes six bullets, and spaces go in at 12, 8, then 4, working from
            // right to left so earlier positions do not shift. For example, "123456_7890" becomes
            // "123456••••••7890" and then "1234 56•• •••• 7890". The string must be non-null, and
            // after the replacement it must be at least 12 characters long, or Insert throws.
            Pan = model.Pan.Replace("_", "••••••").Insert(12, " ").Insert(8, " ").Insert(4, " ");
            Scheme = model.Scheme;
        }
        
        private int _id;
        public int Id
        {
            get => _id;
            private set
            {
                if (_id == value) return;
                _id = value;
                RaisePropertyChanged();
            }
        }

        public string DeleteViewTitle = "Карта удалена!";

        private string _pan;
        public string Pan {
            get => _pan;
            private set
            {
                if (string.Equals(_pan, value, StringComparison.Ordinal)) return;
                _pan = value;
                RaisePropertyChanged();
            }
        }

        private CardSchemeType _scheme;
        public CardSchemeType Scheme {
            get => _scheme;
            private set
            {
                if (_scheme == value) return;
                _scheme = value;
                RaisePropertyChanged();
            }
        }
    }
}
