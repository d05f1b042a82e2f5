/*
 * A screen that picks a single option of a filter and returns it through the brokered parameter's
 * task. The constructor copies the active options into AllOptions and shows all of them.
 * SearchQuery narrows the visible Options by a case-insensitive title match. Toggle and Clear
 * commands only change SelectedItemCode. Apply sets a flag and triggers CloseCommand. On Dispose
 * the task completes with the matching option if Apply was pressed, or with a failure otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
	public sealed class ProductRadioFilterViewModel : ScreenViewModel<ProductRadioFilterViewModel.Parameter>
	{
		public sealed class Parameter : BrokeredParameter<Result<ProductFilterMultiItem>>
		{
			/// <summary>
			/// A fresh CancellationToken is passed, so this parameter's token is never cancelled.
			/// </summary>
			public Parameter(ProductRadioFilterItemViewModel item) : base(new System.Threading.CancellationToken())
			{
				Item = item;
			}

			public ProductRadioFilterItemViewModel Item { get; }
		}

		public sealed class RadioItemViewModel
		{
			public ProductFilterMultiItem Option { get; set; }

			public RadioItemViewModel(ProductFilterMultiItem option)
			{
				this.Option = option;

			}

			public string Title { get { return Option.Name; } }

			public string Count { get { return String.Format("{0}", Option.Counter); } }
		}

		/// <summary>
		/// AllOptions is the full unfiltered list, and Options is the visible subset bound to the
		/// view.
		/// </summary>
		List<RadioItemViewModel> allOptions = new List<RadioItemViewModel>();

		List<RadioItemViewModel> AllOptions
		{
			get { return allOptions; }
			set
			{
				if (Equals(AllOptions, value)) return;
				allOptions = value;
				RaisePropertyChanged();
			}
		}

		string _searchQuery = string.Empty;
		private bool _applyChanges;
		private bool notFound;
		private string selectedItemCode;

		public ProductRadioFilterViewModel(Common.BrokerToken parameter) : base(parameter)
		{
			// Null when the item has no selected option.
			SelectedItemCode = Argument.Item.SelectedItem?.Code;
			// _searchQuery already starts empty, so this assignment returns early and does not
			// filter anything or set NotFound.
			SearchQuery = string.Empty;

			// Only options with IsForActive are listed. AddRange changes the list in place, so no
			// property change is raised.
			AllOptions.AddRange(Argument.Item.Filter.Items
									.Where(i => i.IsForActive)
									.Select(item => new RadioItemViewModel(item)));

			
			Options.ReplaceRange(AllOptions);

			ToggleOptionCommand.Subscribe(option => ToggleOption(option.Option))
							   .AddTo(CloseDisposable);

			// This stores the filter item's own Code as the selection, not the code of any option.
			ClearOptionCommand.Subscribe(_ => SelectedItemCode = Argument.Item.Code)
							  .AddTo(CloseDisposable);
			// Unlike the other commands, this subscription is not added to CloseDisposable.
			ApplyCommand.Subscribe(_ =>
			{
				_applyChanges = true;
				CloseCommand.Trigger();
			});
		}
		public override Task Start()
		{
			return base.Start();
		}

		public ObservableRangeCollection<RadioItemViewModel> Options { get; private set; } = new ObservableRangeCollection<RadioItemViewModel>();

		public UICommand CloseCommand { get; private set; } = new UICommand();

		public UICommand<RadioItemViewModel> ToggleOptionCommand { get; private set; } = new UICommand<RadioItemViewModel>();

		public UICommand ApplyCommand { get; private set; } = new UICommand();

		public UICommand ClearOptionCommand { get; private set; } = new UICommand();

		public string Title => Argument.Item?.Filter?.Name ?? string.Empty;

		public string ApplyText => "Применить";

		public string ResetText => "Сбросить";
		public string NotFoundText => "По вашему запросу ничего не найдено";
		public bool NotFound
		{
			get { return notFound; }
			private set
			{
				if (notFound == value) return;
				notFound = value;
				RaisePropertyChanged();
			}
		}

		public string SelectedItemCode
		{
			get { return selectedItemCode; }
			private set
			{
				if (string.Equals(selectedItemCode, value)) return;
				selectedItemCode = value;
				RaisePropertyChanged();
			}
		}
		public string SearchQuery
		{
			get { return _searchQuery; }
			set
			{
				if (string.Equals(_searchQuery, value)) return;
				_searchQuery = value;

				// An empty or whitespace query restores every option. Otherwise only titles
				// containing the query are kept, so "bl" keeps "Blue" and drops "Red".
				if (string.IsNullOrWhiteSpace(_searchQuery))
				{
					Options.ReplaceRange(AllOptions);
				}
				else
				{
					Options.ReplaceRange(AllOptions.Where(o => o.Title.ContainsIgnoreCase(_searchQuery)));
				}
				// NotFound turns true when the filter leaves no option visible.
				NotFound = !Options.Any();
				RaisePropertyChanged();
			}
		}

		void ToggleOption(ProductFilterMultiItem option)
		{
			SelectedItemCode = option.Code;
		}
		public override void Dispose()
		{
			base.Dispose();
			// TrySetResult ignores a second completion, so a repeated Dispose does not throw. The
			// lookup searches all filter items, not just the active ones, and yields a successful
			// null when no item code matches SelectedItemCode.
			Argument.TaskCompletionSource.TrySetResult(_applyChanges
				? Result.Success(Argument.Item.Filter.Items.FirstOrDefault(f => f.Code == SelectedItemCode))
				: Result.Failure<ProductFilterMultiItem>("no result"));
		}
	}
}
