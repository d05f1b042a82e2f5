/*
 * Lets the user search the device contacts and pick one from a full-screen bottom sheet. The list,
 * search text and progress indicator are bound to the view model, and a tap on a row goes to the
 * view model. When the view model's SetNumberAndCloseCommand emits, the sheet returns that value
 * as its result and closes.
 */
using Android.OS;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points;
using System;
using System.Reactive.Disposables;
using EBind;

namespace Lanmerio.Android.LoyaltyProgram.PointsTransfer.Contacts
{
    internal class ContactsFragment : BaseBottomSheetDialogFragment<ContactsViewModel>
	{
		public override int Theme => Resource.Style.LanmerioBottomSheetDialogTheme;

		protected override int LayoutId => Resource.Layout.fragment_contacts;

		protected override bool FullScreen => true;

		View _progressLayout;

		public ContactsFragment(Func<Fragment, ContactsViewModel> newViewModel) : base(newViewModel)
		{
		}

		/// <summary>
		/// The subscription is made in OnCreate, not OnViewCreated, so it follows the fragment and
		/// not each view. The result is returned before Dismiss, so the caller gets the value as
		/// the sheet closes.
		/// </summary>
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			ViewModel.SetNumberAndCloseCommand.SafeSubscribe(x =>
			{
				this.ReturnResult(x);
				Dismiss();
			}, this);
		}

		/// <summary>
		/// The title, the search field (its text is the view model's search string), the contacts
		/// shown and the progress while they load.
		/// </summary>
		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			var title = view.RequireView<TextView>(Resource.Id.contacts_title);
			var searchInput = view.RequireView<EditText>(Resource.Id.contacts_search_input);
			var list = view.RequireView<RecyclerView>(Resource.Id.contacts_list);
			// The progress layout is kept in a field because the binding below reads it.
			_progressLayout = view.RequireView<View>(Resource.Id.contacts_progress_layout);

			title.Text = ViewModel.ScreenTitle;
			searchInput.Hint = ViewModel.SearchPlaceholder;

			// The list needs a layout manager set explicitly; a vertical linear one is used.
			list.SetLayoutManager(new LinearLayoutManager(Context));
			list.SetAdapter(new ObservableRecyclerAdapter<ContactViewModel, CachingViewHolder>
			{
				CellLayoutId = Resource.Layout.contact_item,
				DataSource = ViewModel.ContactsToDisplay,
				BindViewHolderDelegate = OnBindContact,
				ClickCallback = OnContactSelected,
			});

			new EBinding
			{
				() => ViewModel.SearchString == searchInput.Text,
				() => _progressLayout.Visibility == ViewModel.InProgressState.BoolToVisible(),
			}.AutoDisposeOnDestroy(ViewLifecycleOwner);
		}

		/// <summary>
		/// The method is static and only copies three strings into the row. No bindings are needed,
		/// so the disposable is left untouched.
		/// </summary>
		private static void OnBindContact(CachingViewHolder holder, ContactViewModel item, int position, CompositeDisposable disposable)
		{
			var initials = holder.FindCachedView<TextView>(Resource.Id.initials);
			var fullName = holder.FindCachedView<TextView>(Resource.Id.full_name);
			var phone = holder.FindCachedView<TextView>(Resource.Id.phone);

			initials.Text = item.Initials;
			fullName.Text = item.FullName;
			phone.Text = item.Phone;
		}

		/// <summary>
		/// Position and holder are ignored; the choice is handed to the view model.
		/// </summary>
		void OnContactSelected(CachingViewHolder cachingViewHolder, ContactViewModel contactViewModel, int position)
		{
			ViewModel.OnContactSelected(contactViewModel);
		}
	}
}
