using System;
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
	/// <summary>
	/// One chip in the list of applied filters. It shows the wrapped filter's text, or a "delete
	/// all" entry when the filter is null.
	/// </summary>
	public sealed class SelectedFilterItemViewModel : ElementViewModel
	{
		public BaseProductFilterItemViewModel Filter { get; }

		public SelectedFilterItemViewModel(BaseProductFilterItemViewModel filter)
		{
			Filter = filter;
			// The text is taken once here and is not refreshed when the filter's selection changes
			// later.
			FilterText = Filter?.GetSelectedFilterText()
						 ?? Tuple.Create("Удалить все", "Удалить все");
		}

		Tuple<string, string> FilterText
		{
			get { return filterText; }
			set
			{
				// Text and HightlightedText are read from this tuple, so all three notifications
				// are raised together.
				if (Equals(FilterText, value)) return;
				filterText = value;
				RaisePropertyChanged(nameof(Text));
				RaisePropertyChanged(nameof(HightlightedText));
				RaisePropertyChanged();
			}
		}

		public string Text => FilterText.Item1;

		public string HightlightedText => FilterText.Item2;

		private Tuple<string, string> filterText;

		public bool IsDeleteAll => Filter == null;
	}
}
