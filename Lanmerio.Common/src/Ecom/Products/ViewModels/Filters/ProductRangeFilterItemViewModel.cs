/*
 * Holds a numeric range filter, a selected min and max inside the filter's bounds. It also tracks
 * whether each side has moved off its bound. Edited text is held in SelectedMinText and
 * SelectedMaxText until ApplyMinTextValue or ApplyMaxTextValue parses it, optionally clamps it,
 * and calls RaiseFilterChanged. The changed flags decide what GetSelectedFilter reports and which
 * text GetSelectedFilterText builds. GetUsage and SetUsage snapshot and restore values and flags,
 * and SetFilter moves only unchanged sides to new bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Extensions;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
	public class ProductRangeFilterItemViewModel : BaseProductFilterItemViewModel
	{
		private bool _isMinChanged = false;
		private bool _isMaxChanged = false;

		int _selectedMin;
		int _selectedMax;

		private string selectedMinText;
		private string selectedMaxText;

		private const string Suffix= "";

		public ProductRangeFilterItemViewModel(IProductFilterObserver observer, ProductFilter filter) : base(observer, filter)
		{
			_selectedMin = Min;
			_selectedMax = Max;
			SelectedMinText = Min.ToString();
			SelectedMaxText = Max.ToString();
		}

		public string Title => Filter.Name;

		/// <summary>
		/// Missing bounds fall back to 0 for the minimum and 100 for the maximum.
		/// </summary>
		public int Min => Filter.Min ?? default;

		public int Max => Filter.Max ?? 100;

		public int SelectedMin
		{
			get { return _selectedMin; }
			set
			{
				if (_selectedMin == value) return;
				_selectedMin = value;
				RaisePropertyChanged();
				// A side counts as changed only when it lies strictly inside the bounds. With Min
				// 0, setting 500 flags it, setting 0 clears it, and a value below Min also clears
				// it.
				_isMinChanged = Min < SelectedMin;
				SelectedMinText = $"{SelectedMin}{Suffix}";
			}
		}

		public int SelectedMax
		{
			get { return _selectedMax; }
			set
			{
				if (_selectedMax == value) return;
				_selectedMax = value;
				RaisePropertyChanged();
				_isMaxChanged = SelectedMax < Max;
				SelectedMaxText = $"{SelectedMax}{Suffix}";
			}
		}

		public string SelectedMinText
		{
			get { return selectedMinText; }
			set
			{
				if (string.Equals(selectedMinText, value)) return;
				selectedMinText = value;
				RaisePropertyChanged();
			}
		}

		public string SelectedMaxText
		{
			get { return selectedMaxText; }
			set
			{
				if (string.Equals(selectedMaxText, value)) return;
				selectedMaxText = value;
				RaisePropertyChanged();
			}
		}


		public override Tuple<string, object> GetSelectedFilter()
		{
			// The result stays null until a side moves. Otherwise both ends are sent under Url, or
			// Code when Url is null, even if only one changed.
			var result = _isMinChanged || _isMaxChanged
				? new Tuple<string, object>(Filter.Url ?? Filter.Code, new[] { SelectedMin, SelectedMax })
				: null;

			return result;
		}

		public override Tuple<string, string> GetSelectedFilterText()
		{
			string result;

			string GetHighlighted(string prefix, string fromText, string toText, string suffix)
			{
				// The shown ends are limited to the bounds, so a stored value outside them
				// displays as the bound.
				var minValue = Math.Max(SelectedMin, Min);
				var maxValue = Math.Min(SelectedMax, Max);

				// With only the minimum moved, the text reads as a "from" value. With only the
				// maximum moved, it reads as a "to" value. With both moved, it shows "min - max".
				// When neither moved, the first branch still yields the "from" form.
				if (!_isMaxChanged)
					return $"{prefix}{fromText}{minValue.ToString().InsertMultiple(3, " ")}{suffix}";
				if (!_isMinChanged)
					return $"{prefix}{toText}{maxValue.ToString().InsertMultiple(3, " ")}{suffix}";
				return $"{prefix}{minValue.ToString().InsertMultiple(3, " ")} - {maxValue.ToString().InsertMultiple(3, " ")}{suffix}";
			}
			// The price filter gets capitalised prefixes and a ruble suffix. Other filters are
			// prefixed with their name.
			result = Filter.Code == "price"
				? GetHighlighted("", "От ", "До ", " ₽")
				: GetHighlighted($"{Filter.Name} ", "от ", "до ", "");

			return Tuple.Create(result, result);
		}

		public override void SetSelectedFilter(Tuple<string, object> selectedValues)
		{
			// Both sides are applied; their setters flag a side that lies inside the bounds as
			// changed, so a fresh instance (a copy, a restored filter) keeps the selection.
			if (selectedValues is { Item2: int[] values } && values.Length == 2)
			{
				SelectedMin = values[0];
				SelectedMax = values[1];
				SelectedMinText = $"{Math.Max(Min, SelectedMin)}{Suffix}";
				SelectedMaxText = $"{Math.Min(Max, SelectedMax)}{Suffix}";
			}
		}
		public override void Restore(KeyValuePair<string, object> selectedFilter)
		{
			// Expects a JSON array whose first and last elements parse as ints, such as [100,
			// 5000]. Anything else leaves the selection unchanged and raises nothing.
			var minText = (selectedFilter.Value as JArray)?.FirstOrDefault()?.ToObject<string>();
			var maxText = (selectedFilter.Value as JArray)?.LastOrDefault()?.ToObject<string>();

			if (int.TryParse(minText, out var minValue) && int.TryParse(maxText, out var maxValue))
			{
				SetSelectedFilter(Tuple.Create<string, object>(selectedFilter.Key, new[] { minValue, maxValue }));
				RaiseFilterChanged();
			}
		}

		public override void ResetFilter(bool raiseFilterChanged = false)
		{
			SelectedMin = Min;
			SelectedMax = Max;
			// The flags are cleared explicitly because a setter returns early when the value
			// already equals the bound, which would leave a flag set by SetUsage.
			_isMinChanged = false;
			_isMaxChanged = false;
			SelectedMinText = $"{SelectedMin}{Suffix}";
			SelectedMaxText = $"{SelectedMax}{Suffix}";
			if (raiseFilterChanged)
				RaiseFilterChanged();
		}

		public override BaseProductFilterItemViewModel Copy()
		{
			var copy = new ProductRangeFilterItemViewModel(_observer, Filter);
			// An unchanged source yields null here, so the copy keeps its bounds.
			copy.SetSelectedFilter(GetSelectedFilter());
			return copy;
		}

		public void ApplyMinTextValue(bool clampValues = true, bool raiseFilterChanged = true)
		{
			var raiseEvent = false;
			// Empty text resets the minimum to Min. Text longer than nine characters is not parsed
			// and moves the minimum onto the current maximum.
			if (String.IsNullOrWhiteSpace(SelectedMinText))
			{
				SelectedMin = Min;
				SelectedMinText = $"{SelectedMin}{Suffix}";
				raiseEvent = true;
			}
			else if (SelectedMinText.Length > 9)
			{
				SelectedMin = SelectedMax;
				SelectedMinText = $"{SelectedMin}{Suffix}";
				raiseEvent = true;
			}
			else if (int.TryParse(SelectedMinText, out var modifiedMinValue))
			{
				// Text equal to the current value, or text that is not a number, changes nothing
				// and raises no event.
				if (modifiedMinValue != SelectedMin)
				{
					if (clampValues)
						SelectedMin = modifiedMinValue.Clamp(Min, Math.Min(SelectedMax, Max));
					else
						SelectedMin = modifiedMinValue;

					SelectedMinText = $"{SelectedMin}{Suffix}";
					raiseEvent = true;
				}
			}

			if (raiseFilterChanged && raiseEvent)
			{
				RaiseFilterChanged();
			}
		}

		public void ApplyMaxTextValue(bool clampValues = true, bool raiseFilterChanged = true)
		{
			var raiseEvent = false;
			if (String.IsNullOrWhiteSpace(SelectedMaxText))
			{
				// Empty text collapses the maximum onto the current minimum, not onto Max.
				// Overlong text resets it to Max.
				SelectedMax = SelectedMin;
				SelectedMaxText = $"{SelectedMax}{Suffix}";
				raiseEvent = true;
			}
			else if (SelectedMaxText.Length > 9)
			{
				SelectedMax = Max;
				SelectedMaxText = $"{SelectedMax}{Suffix}";
				raiseEvent = true;
			}
			else if (int.TryParse(SelectedMaxText, out var modifiedMaxValue))
			{
				if (modifiedMaxValue != SelectedMax)
				{
					if (clampValues)
						SelectedMax = modifiedMaxValue.Clamp(Math.Max(SelectedMin, Min), Max);
					else
						SelectedMax = modifiedMaxValue;

					SelectedMaxText = $"{SelectedMax}{Suffix}";
					raiseEvent = true;
				}
			}

			if (raiseFilterChanged && raiseEvent)
			{
				RaiseFilterChanged();
			}
		}

		public override void SetFilter(ProductFilter filter)
		{
			base.SetFilter(filter);
			// Only a side the user has not moved follows the new bounds. If Max was 5000 and
			// unchanged, a new filter with Max 8000 moves SelectedMax to 8000.
			if (!_isMinChanged)
			{
				SelectedMin = Min;
				_isMinChanged = false;
				SelectedMinText = $"{Min}{Suffix}";
			}
			if (!_isMaxChanged)
			{
				SelectedMax = Max;
				_isMaxChanged = false;
				SelectedMaxText = $"{Max}{Suffix}";
			}
		}

		public override BaseProductFilterItemViewModel.Usage GetUsage()
		{
			return new RangeUsage(Filter.Code)
			{
				IsMinChanged = _isMinChanged,
				IsMaxChanged = _isMaxChanged,
				SelectedMin = SelectedMin,
				SelectedMax = SelectedMax,
			};
		}

		public override void SetUsage(BaseProductFilterItemViewModel.Usage usage)
		{
			base.SetUsage(usage);
			// A snapshot from another filter code is ignored. The saved flags overwrite the ones
			// the setters just computed.
			if (usage is RangeUsage localUsage && localUsage.FilterCode == Filter.Code)
			{
				SelectedMin = localUsage.SelectedMin;
				SelectedMax = localUsage.SelectedMax;
				_isMaxChanged = localUsage.IsMaxChanged;
				_isMinChanged = localUsage.IsMinChanged;
				RaiseFilterChanged();
			}
		}


		sealed class RangeUsage : BaseProductFilterItemViewModel.Usage
		{
			public RangeUsage(string filterCode)
				: base(filterCode)
			{
			}

			public bool IsMinChanged { get; set; }
			public bool IsMaxChanged { get; set; }
			public int SelectedMin { get; set; }
			public int SelectedMax { get; set; }
		}
	}
}
