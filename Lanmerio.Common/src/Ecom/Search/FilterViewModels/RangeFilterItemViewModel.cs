using System;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Ecom.Search.Models;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Search.FilterViewModels
{
    /// <summary>
    /// Numeric range filter, such as price: Min and Max are the bounds, SelectedMin and SelectedMax
    /// the choice, which is sent only while a side lies strictly inside the bounds.
    /// </summary>
    public sealed class RangeFilterItemViewModel : BaseFilterItemViewModel
    {
        private const int MaxTextLength = 9;

        private int _selectedMin;
        private int _selectedMax;
        private string _selectedMinText;
        private string _selectedMaxText;

        public RangeFilterItemViewModel(SearchProductsRepository repository, SearchFilter filter) : base(repository, filter)
        {
            _selectedMin = Min;
            _selectedMax = Max;
            _selectedMinText = Min.ToString();
            _selectedMaxText = Max.ToString();
        }

        public string Title => Filter.Name;

        public int Min => Filter.Min ?? 0;

        public int Max => Filter.Max ?? 100;

        private bool IsMinChanged => Min < SelectedMin;

        private bool IsMaxChanged => SelectedMax < Max;

        public int SelectedMin
        {
            get => _selectedMin;
            set
            {
                if (_selectedMin == value) return;
                _selectedMin = value;
                RaisePropertyChanged(nameof(SelectedMin));
                SelectedMinText = SelectedMin.ToString();
            }
        }

        public int SelectedMax
        {
            get => _selectedMax;
            set
            {
                if (_selectedMax == value) return;
                _selectedMax = value;
                RaisePropertyChanged(nameof(SelectedMax));
                SelectedMaxText = SelectedMax.ToString();
            }
        }

        public string SelectedMinText
        {
            get => _selectedMinText;
            set
            {
                if (string.Equals(_selectedMinText, value)) return;
                _selectedMinText = value;
                RaisePropertyChanged(nameof(SelectedMinText));
            }
        }

        public string SelectedMaxText
        {
            get => _selectedMaxText;
            set
            {
                if (string.Equals(_selectedMaxText, value)) return;
                _selectedMaxText = value;
                RaisePropertyChanged(nameof(SelectedMaxText));
            }
        }

        public override Tuple<string, object> GetSelectedFilter() =>
            IsMinChanged || IsMaxChanged ? Tuple.Create(Code, (object)new[] { SelectedMin, SelectedMax }) : null;

        public override void SetSelectedFilter(Tuple<string, object> selectedValues)
        {
            if (selectedValues is { Item2: int[] values } && values.Length == 2)
            {
                SelectedMin = values[0].Clamp(Min, Max);
                SelectedMax = values[1].Clamp(SelectedMin, Max);
            }
        }

        /// <summary>
        /// Reads the typed minimum: blank resets it to Min, too long a text takes SelectedMax, and a
        /// number is kept between Min and SelectedMax when clampValues is set.
        /// </summary>
        public void ApplyMinTextValue(bool clampValues = true, bool raiseFilterChanged = true)
        {
            var before = SelectedMin;
            if (string.IsNullOrWhiteSpace(SelectedMinText))
                SelectedMin = Min;
            else if (SelectedMinText.Length > MaxTextLength)
                SelectedMin = SelectedMax;
            else if (int.TryParse(SelectedMinText, out var value))
                SelectedMin = clampValues ? value.Clamp(Min, Math.Min(SelectedMax, Max)) : value;

            SelectedMinText = SelectedMin.ToString();
            if (raiseFilterChanged && before != SelectedMin) RaiseFilterChanged();
        }

        /// <summary>
        /// Reads the typed maximum: blank collapses it onto SelectedMin, too long a text takes Max,
        /// and a number is kept between SelectedMin and Max when clampValues is set.
        /// </summary>
        public void ApplyMaxTextValue(bool clampValues = true, bool raiseFilterChanged = true)
        {
            var before = SelectedMax;
            if (string.IsNullOrWhiteSpace(SelectedMaxText))
                SelectedMax = SelectedMin;
            else if (SelectedMaxText.Length > MaxTextLength)
                SelectedMax = Max;
            else if (int.TryParse(SelectedMaxText, out var value))
                SelectedMax = clampValues ? value.Clamp(Math.Max(SelectedMin, Min), Max) : value;

            SelectedMaxText = SelectedMax.ToString();
            if (raiseFilterChanged && before != SelectedMax) RaiseFilterChanged();
        }

        public override void SetFilter(SearchFilter filter)
        {
            var minChanged = IsMinChanged;
            var maxChanged = IsMaxChanged;
            base.SetFilter(filter);
            // Untouched sides follow the new bounds, so the shopper's edits survive a reload.
            if (!minChanged) SelectedMin = Min;
            if (!maxChanged) SelectedMax = Max;
        }

        public override BaseFilterItemViewModel Copy()
        {
            var copy = new RangeFilterItemViewModel(_repository, Filter);
            copy.SetSelectedFilter(GetSelectedFilter());
            return copy;
        }
    }
}
