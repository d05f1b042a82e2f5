/*
 * A dropdown that lets the user pick one value of a product modification and publishes each pick.
 * The constructor builds one option view model per value, keyed by value Key, and marks the one
 * matching InitKey as initially selected. OnSelectedValue records the key, pushes the resolved
 * value into the answer subject and clears Selected on every other option. Subscribers read picks
 * through OnAnswer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Extensions;
using JetBrains.Annotations;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
	[Obsolete]
	public class ModificationDropDownViewModel : ScreenViewModel
	{

		public class Parameter
		{
			public Parameter(string title, List<ProductModificationValue> options, string initKey)
			{
				Title = title;
				Options = options;
				InitKey = initKey;
			}

			public string Title { get; }
			public List<ProductModificationValue> Options { get; }
			public string InitKey { get; }
		}

		public ModificationDropDownViewModel(Parameter parameter
			, IEcomImageLinkProvider ecomImageLinkProvider
			, System.Func<ProductModificationValue, bool, ICollection<System.IDisposable>, ModificationValueViewModel> viewModelFactory)
		{
			// The shown title is the parameter title lowercased after a fixed prompt prefix.
			Title = "Выберите " + parameter.Title.ToLower();
			// ToDictionary throws on two options with the same Key, so option keys must be unique.
			Options = parameter.Options
							   .ToDictionary(x => x.Key, y => viewModelFactory(y, y.Key == parameter.InitKey, CloseDisposable));
			_selectedKey = parameter.InitKey;
		}

		private Subject<ProductModificationValue> _answer = new Subject<ProductModificationValue>();

		private string _selectedKey;

		private string title = string.Empty;

		public string Title
		{
			get { return title; }
			private set
			{
				if (string.Equals(title, value)) return;
				title = value;
				RaisePropertyChanged();
			}
		}

		[NotNull]
		public IDictionary<string, ModificationValueViewModel> Options { get; }

		/// <summary>
		/// Each read of this property builds a new Debounce sequence over the same subject, so
		/// subscribers taken at different times do not share one debounce.
		/// </summary>
		public System.IObservable<ProductModificationValue> OnAnswer => _answer.Debounce(300);

		public ProductModificationValue SelectedValueOrNull
		{
			get
			{
				// Yields null when the recorded key matches no option, for example an InitKey
				// absent from the options.
				return Options.ContainsKey(_selectedKey)
					? Options[_selectedKey].Value
					: null;
			}
		}

		public void OnSelectedValue([NotNull] ModificationValueViewModel selected)
		{
			_selectedKey = selected.Key;
			// The value is published before the other options are deselected, and the chosen
			// option's own Selected flag is not touched here.
			_answer.OnNext(SelectedValueOrNull);
			Options.Where(c => c.Value != selected).ToList().ForEach(c => c.Value.Selected = false);
		}
	}
}
