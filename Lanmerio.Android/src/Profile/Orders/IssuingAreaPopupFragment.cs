/*
 * Shows a bottom sheet about an order's issuing area, with a title, a message, up to two tappable
 * images and yes and cancel buttons. Button presses go to the view model, which answers through
 * BringItCommand and CancelCommand: bring-it replaces this sheet with an
 * AlreadyBringingPopupFragment, and cancel just dismisses it. OneTwoImages owns the image area;
 * FindAllViewsById must run before Setup, since Setup uses the views it finds, and Setup picks a
 * one-image or two-image layout by URL count. Tapping an image opens a zoomable slider over all
 * the images, starting at the tapped one.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.CardView.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Controls.ZoomableImageSlider;
using Lanmerio.Android.Drive;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.Orders;
using EBind;
using System;
using System.Linq;
using System.Reactive;

namespace Lanmerio.Android.Profile.Orders
{
    class IssuingAreaPopupFragment : BaseBottomSheetDialogFragment<IssuingAreaViewModel>
    {
        FragmentFactory _fragmentFactory;
        /// <summary>
        /// Not set in this class; it is handed on to AlreadyBringingPopupFragment when the bring-it
        /// command fires.
        /// </summary>
        public Action NavigateToOrders;
        private OneTwoImages _oneTwoImages = new OneTwoImages();

        /// <summary>
        /// The view model is built from the IssuingAreaViewModel.Parameter navigation argument, and
        /// the factory is kept for creating the slider and the follow-up popup.
        /// </summary>
        public IssuingAreaPopupFragment(Func<IssuingAreaViewModel.Parameter, IssuingAreaViewModel> newViewModel, FragmentFactory fragmentFactory)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<IssuingAreaViewModel.Parameter>()))
        {
            _fragmentFactory = fragmentFactory;
        }

        protected override int LayoutId => Resource.Layout.issuing_area_fragment;
        public override int Theme => Resource.Style.Widget_Lanmerio_BottomSheetDialogTheme;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.RequireView<TextView>(Resource.Id.titleTextView);
            var messageTextView = view.RequireView<TextView>(Resource.Id.messageTextView);
            var yesButton = view.RequireView<Button>(Resource.Id.yesButton);
            var cancelButton = view.RequireView<Button>(Resource.Id.cancelButton);

            titleTextView.Text = ViewModel.Title;
            messageTextView.Text = ViewModel.Message;
            yesButton.Text = ViewModel.YesButtonText;
            cancelButton.Text = ViewModel.CancelButtonText;
            _oneTwoImages.FindAllViewsById(view);
            _oneTwoImages.Setup(ViewModel.Images.ToArray(), ViewLifecycleOwner, OnImageClick);

            new EBinding
            {
                { yesButton, nameof(yesButton.Click), OnYesButtonClick },
                { cancelButton, nameof(cancelButton.Click), ViewModel.OnCancelButtonClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.BringItCommand.SafeSubscribe(OnBringItCommand, ViewLifecycleOwner);
            ViewModel.CancelCommand.SafeSubscribe(OnCancelCommand, ViewLifecycleOwner);
        }

        void OnImageClick(int i)
        {
            // The slider receives every image, starts at index i, and is shown on
            // ChildFragmentManager, so it belongs to this sheet.
            ZoomableImageSliderFragment imageSliderFragment = _fragmentFactory.Instantiate<ZoomableImageSliderFragment>();
            imageSliderFragment.ImageItemViewModels.AddRange(ViewModel.Images.Select(x => new ImageItemViewModel(x)));
            imageSliderFragment.CurrentIndex = i;
            imageSliderFragment.Show(ChildFragmentManager, null);
        }

        void OnYesButtonClick()
        {
            // The returned task is not awaited; SafeFireAndForget runs it without blocking the
            // click handler.
            ViewModel.OnYesButtonClicked().SafeFireAndForget();
        }

        void OnBringItCommand(Unit _)
        {
            // Proceeds only when the current activity is an AppCompatActivity; otherwise this
            // sheet stays open.
            if (Xamarin.Essentials.Platform.CurrentActivity is AppCompatActivity appCompatActivity)
            {
                AlreadyBringingPopupFragment orderFoundFragment = _fragmentFactory.Instantiate<AlreadyBringingPopupFragment>();
                // The new popup goes on the activity's fragment manager rather than this sheet's
                // child manager, so it outlives the Dismiss below.
                orderFoundFragment.Show(appCompatActivity.SupportFragmentManager, null);
                orderFoundFragment.NavigateToOrders = NavigateToOrders;
                this.Dismiss();
            }
        }

        void OnCancelCommand(Unit _)
        {
            Dismiss();
        }
    }

    public class OneTwoImages
    {
        FrameLayout _oneTwoImagesLayout;
        ImageView _oneImage;
        LinearLayout _twoImagesLayout;
        ImageView _firstImage;
        ImageView _secondImage;
        CardView _oneImageCardView;
        EBinding _clickBinding;

        public void FindAllViewsById(View view)
        {
            _oneTwoImagesLayout = view.FindViewById<FrameLayout>(Resource.Id.oneTwoImagesLayout);
            _oneImageCardView = view.FindViewById<CardView>(Resource.Id.oneImageCardView);
            _oneImage = view.FindViewById<ImageView>(Resource.Id.oneImage);

            _twoImagesLayout = view.FindViewById<LinearLayout>(Resource.Id.twoImagesLayout);
            _firstImage = view.FindViewById<ImageView>(Resource.Id.firstImage);
            _secondImage = view.FindViewById<ImageView>(Resource.Id.secondImage);

            // Starts with the container shown and both variants hidden, because Setup only ever
            // turns a variant on, never off.
            _oneTwoImagesLayout.Visibility = ViewStates.Visible;
            _oneImageCardView.Visibility = ViewStates.Gone;
            _twoImagesLayout.Visibility = ViewStates.Gone;
        }

        public void Setup(string[] imageUrls, ILifecycleOwner lifecycleOwner, Action<int> onImageClicked)
        {
            // Disposing the previous binding first keeps clicks from an earlier Setup from
            // reaching the new callback.
            _clickBinding?.Dispose();
            // An empty array, or one where every URL is null or whitespace, hides the whole image
            // area.
            if (imageUrls.Length == 0 || imageUrls.All(string.IsNullOrWhiteSpace))
            {
                _oneTwoImagesLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                _oneTwoImagesLayout.Visibility = ViewStates.Visible;
            }

            // Only counts of one and two show images; with three or more URLs the container stays
            // visible, both variants stay hidden and no clicks are bound.
            if (imageUrls.Length == 1)
            {
                _oneImageCardView.Visibility = ViewStates.Visible;
                _oneImage.FromUrl(imageUrls.First());

                // Click bindings end with the given lifecycle owner, or when Setup runs again.
                _clickBinding = new EBinding()
                    .Add(_oneImage, nameof(_oneImage.Click), () => { onImageClicked(0); })
                    .AutoDisposeOnDestroy(lifecycleOwner);
            }

            if (imageUrls.Length == 2)
            {
                _twoImagesLayout.Visibility = ViewStates.Visible;

                _firstImage.FromUrl(imageUrls.First());
                // With two URLs, First and Last are indexes 0 and 1, matching the click callbacks
                // below.
                _secondImage.FromUrl(imageUrls.Last());
                _clickBinding = new EBinding()
                    .Add(_firstImage, nameof(_firstImage.Click), () => { onImageClicked(0); })
                    .Add(_secondImage, nameof(_secondImage.Click), () => { onImageClicked(1); })
                    .AutoDisposeOnDestroy(lifecycleOwner);
            }
        }
    }
}
