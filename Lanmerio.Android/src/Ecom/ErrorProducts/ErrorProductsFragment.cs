/*
 * Shows, as a full-screen dialog, a list of products that caused an error and lets the user delete
 * them or close the dialog. The list, texts and button caption come from the view model. Delete
 * and close clicks go to the view model, and its CloseErrorProductsScreen signal dismisses the
 * dialog. A visibility switch flips between the content and a loading view following the view
 * model's State. When the dialog is destroyed, the OnBackAction hook set by the caller runs.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.ErrorProducts;
using Google.Android.Material.BottomSheet;

namespace Lanmerio.Android.Ecom.ErrorProducts
{
    internal class ErrorProductsFragment : BaseBottomSheetDialogFragment<ErrorProductsViewModel>
    {
        /// <summary>
        /// Optional hook set by whoever shows this dialog; OnDestroy invokes it only if it is
        /// non-null. Because it is a plain field, a fragment instance recreated by the system
        /// starts with it unset.
        /// </summary>
        public Action OnBackAction;

        public ErrorProductsFragment(Func<ErrorProductsViewModel.Parameter, ErrorProductsViewModel> newViewModel) :
            base(thisFragment => newViewModel(thisFragment.RequireNavParam<ErrorProductsViewModel.Parameter>()))
        {
        }

        protected override bool FullScreen => true;
        public override int Theme => Resource.Style.FullScreenDialog;
        protected override int LayoutId => Resource.Layout.fragment_error_products_cs;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed in OnCreate with the fragment as owner, so there is one subscription per
            // instance, and it survives view recreation.
            ViewModel.CloseErrorProductsScreen
                .SafeSubscribe(_ => { Dismiss(); }, this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var contentContainer = view.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.containerContent);
            var loadingContainer = view.FindViewById<View>(Resource.Id.loadingView);
            var titleTextView = view.FindViewById<TextView>(Resource.Id.title);
            var subtitleTextView = view.FindViewById<TextView>(Resource.Id.subtitle);
            var closeButton = view.FindViewById<View>(Resource.Id.btnClose);
            var errorProductsRv = view.FindViewById<RecyclerView>(Resource.Id.errorProductsRecyclerView);
            var deleteButton = view.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.deleteButton);

            // The adapter takes ErrorProductViewModels directly as its data source and fills each
            // cell through OnBindErrorProduct.
            errorProductsRv.SetAdapter(new ObservableRecyclerAdapter<ErrorProductViewModel, CachingViewHolder>
                {
                    CellLayoutId = Resource.Layout.item_error_product_cs,
                    DataSource = ViewModel.ErrorProductViewModels,
                    BindViewHolderDelegate = OnBindErrorProduct
                });


            titleTextView.Text = ViewModel.Title;
            subtitleTextView.Text = ViewModel.Subtitle;
            deleteButton.Text = ViewModel.ButtonText;

            // Starts at the view model's current state, so the first layout shows the matching
            // panel before the binding below updates it.
            var viewSwitch =
                new VisibilitySwitch.VisibilitySwitch<ErrorProductsViewModel.VisualState>(ViewModel.State)
                {
                    {ErrorProductsViewModel.VisualState.Default, contentContainer},
                    {ErrorProductsViewModel.VisualState.InProgress, loadingContainer},
                };

            var binding = new EBind.EBinding
            {
                {() => viewSwitch.State == ViewModel.State},
                {deleteButton, nameof(deleteButton.Click), async () => await ViewModel.OnDeleteClicked()},
                {closeButton, nameof(closeButton.Click), ViewModel.OnCloseClicked},
            };

            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Base teardown runs first, then the hook; this happens whenever the fragment is
        /// destroyed, not only after Dismiss.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            OnBackAction?.Invoke();
        }

        /// <summary>
        /// Static, so it captures no fragment state; views come from the holder's cache, and each
        /// bind overwrites the image and title of the recycled cell.
        /// </summary>
        private static void OnBindErrorProduct(
            CachingViewHolder holder,
            ErrorProductViewModel item,
            int position,
            System.Reactive.Disposables.CompositeDisposable disposable)
        {
            var image = holder.FindCachedView<ImageView>(Resource.Id.image);
            var text = holder.FindCachedView<TextView>(Resource.Id.title);

            image.FromUrl(item.ImageUrl);
            text.Text = item.Title;
        }
    }
}
