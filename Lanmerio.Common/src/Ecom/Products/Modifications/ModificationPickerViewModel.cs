/*
 * A row for one product modification that shows its name and current value, and a warning when a
 * value is still missing. It re-raises change notifications from the wrapped item. It also stores
 * a flag fed by an outside observable that says whether all modifications are chosen. The warning
 * appears only when that flag is set and this item has no selected value.
 */
using System;
using System.Linq.Expressions;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
	public class ModificationPickerViewModel : BaseItemViewModel
	{
		/// <summary>
		/// This is stored for callers to use; the class itself never invokes it.
		/// </summary>
		public Action<ProductDetailsModificationItemViewModel_D, ModificationValueViewModel> WriteSelected { get; }
		public ProductDetailsModificationItemViewModel_D ModificationItem { get; }

		bool _isNotAllModsWarningEnabled;
		/// <summary>
		/// Both conditions must hold. The external flag alone does not show the warning for a row
		/// that already has a value.
		/// </summary>
		public bool IsNotSelectedWarningEnabled => _isNotAllModsWarningEnabled && !ModificationItem.IsValueSelected;

		public string ModificationName => $"{ModificationItem.Modification.Name}:";
		public string ModificationValue => ModificationItem.ModificationValue;
		public ModificationPickerViewModel(
			Action<ProductDetailsModificationItemViewModel_D, ModificationValueViewModel> writeSelected
			, ProductDetailsModificationItemViewModel_D modificationItemVm
			, IObservable<bool> isNotAllModsSelectedObservable
		)
		{
			WriteSelected = writeSelected;
			ModificationItem = modificationItemVm;
			// A value change can also flip IsValueSelected, so the warning is re-raised along with
			// the value.
			ModificationItem.OnPropertyChanges(x => x.ModificationValue)
							.Subscribe(_ =>
							{
								RaisePropertyChanged(nameof(ModificationValue));
								RaisePropertyChanged(nameof(IsNotSelectedWarningEnabled));
							})
							.AddTo(Disposables);
			// This subscription is not added to Disposables, unlike the one above.
			isNotAllModsSelectedObservable.Subscribe(isNotAllModsSelected =>
			{
				_isNotAllModsWarningEnabled = isNotAllModsSelected;
				RaisePropertyChanged(nameof(IsNotSelectedWarningEnabled));
			});

		}
	}
}
