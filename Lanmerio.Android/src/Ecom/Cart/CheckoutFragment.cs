/*
 * Drives the checkout screen from its view model. It binds four recycler lists (payment methods,
 * replacements, products and reserved products) to view model collections, copies validation
 * errors onto the input layouts and scrolls to the first one with an error, and shows or hides
 * fields for the chosen receiving method. It also opens the payment web view, the success screen,
 * info pages and dialogs through fragment transactions. Each row's bindings and subscriptions go
 * into the CompositeDisposable the adapter passes in, and selection borders are redrawn on
 * Scheduler.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.InfoPages;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.ErrorProducts;
using Lanmerio.Common.Ecom.Cart.Enums;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Cart.ViewModels.Replacements;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.InfoPages;
using EBind;
using Google.Android.Material.TextField;
using Java.Lang;
using JetBrains.Annotations;
using static System.Reactive.Linq.Observable;
using static Lanmerio.Android.Base.Converter;
using static Lanmerio.Common.Helpers.MainThread;

namespace Lanmerio.Android.Ecom.Cart
{
    internal sealed partial class CheckoutFragment :
        BaseFragment<CheckoutViewModel>,
        IFragmentResultReceiver<SelectedDateTime>
    {
        private void SetDeliveryToDoorVisible(bool isVisible)
        {
            _hasDeliveryToDoorCheckBox.Visibility = BoolToVisible(isVisible);
        }

        /// <summary>
        /// Pushes the checkbox state into the view model; the view model owns the value.
        /// </summary>
        private void SetDeliveryToDoor(bool isDeliveryToDoor)
        {
            ViewModel.DeliveryToDoor = isDeliveryToDoor;
        }

        /// <summary>
        /// Reads ViewModel collections, so it can only run once ViewModel is set; each adapter
        /// draws from its view model collection.
        /// </summary>
        private void SetupRecyclerViews()
        {
            _paymentsAdapter = new ObservableRecyclerAdapter<PaymentMethodItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.checkout_payment_cell,
                BindViewHolderDelegate = BindPaymentMethod,
                DataSource = ViewModel.PaymentMethodItemViewModels
            };

            _paymentsRecycleView.SetAdapter(_paymentsAdapter);
            // Only the payments list declares a fixed size, so RecyclerView can skip re-measuring
            // it when items change.
            _paymentsRecycleView.HasFixedSize = true;

            _replacementsAdapter = new ObservableRecyclerAdapter<ReplacementItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.checkout_replacement_cell,
                BindViewHolderDelegate = BindReplacementMethod,
                DataSource = ViewModel.ReplacementsViewModel.ReplacementItemViewModels
            };

            _replacementsRecycleView.SetAdapter(_replacementsAdapter);

            _productsAdapter = new ObservableRecyclerAdapter<CartItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.checkout_basket_small_product_cell,
                BindViewHolderDelegate = BindProduct,
                DataSource = ViewModel.Items
            };
            _productsRecyclerView.SetAdapter(_productsAdapter);

            // Reserved items reuse the product cell layout and BindProduct; only the data source
            // differs.
            _reservedProductsAdapter = new ObservableRecyclerAdapter<CartItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.checkout_basket_small_product_cell,
                BindViewHolderDelegate = BindProduct,
                DataSource = ViewModel.ItemsReserved
            };
            _reservedProductsRecyclerView.SetAdapter(_reservedProductsAdapter);
        }

        /// <summary>
        /// Gives no drawable (0) when the price block cannot expand; otherwise the close icon when
        /// expanded and the down arrow when collapsed.
        /// </summary>
        private int GetPriceExpandOrCollapseResourceId(bool canExpand, bool isExpanded)
        {
            if (!canExpand)
            {
                return 0;
            }

            return isExpanded
                ? Resource.Drawable.ic_close_grey
                : Resource.Drawable.ic_arrow_down_grey;
        }

        /// <summary>
        /// Refreshes every field error from the view model, then scrolls to the first layout in
        /// error. Email is checked first, then name, phone and delivery time. With no field error
        /// the scroll falls back to the payments title.
        /// </summary>
        private void UpdateErrorStates()
        {
            SetErrorState(_customNameLayout, _nameInput, ViewModel.CustomNameError);
            SetErrorState(_customPhoneLayout, _phoneInput, ViewModel.CustomPhoneError);
            SetErrorState(_emailLayout, _emailInput, ViewModel.EmailError);
            SetErrorState(_deliveryDateTimeInputLayout, _deliveryDateTimeInput, ViewModel.DeliveryError);
            _paymentsErrorText.Text = ViewModel.PaymentMethodError;
            _paymentsErrorText.Visibility = BoolToVisible(!string.IsNullOrEmpty(ViewModel.PaymentMethodError));

            var viewToScroll = _emailLayout.ErrorEnabled
                ? _emailLayout as View
                : _customNameLayout.ErrorEnabled
                    ? _customNameLayout
                    : _customPhoneLayout.ErrorEnabled
                        ? _customPhoneLayout
                        : _deliveryDateTimeInputLayout.ErrorEnabled
                            ? _deliveryDateTimeInputLayout
                            : _paymentsTitle;

            ScrollTo(viewToScroll);
        }

        /// <summary>
        /// An empty or null error clears the layout's error state and turns the hint grey
        /// (150,161,174); any other text shows it and turns the hint red (255,59,47).
        /// </summary>
        private void SetErrorState(TextInputLayout layout, TextInputEditText editText, string error)
        {
            layout.Error = error;
            layout.ErrorEnabled = !string.IsNullOrEmpty(error);
            editText.SetHintTextColor(layout.ErrorEnabled ? Color.Rgb(255, 59, 47) : Color.Rgb(150, 161, 174));
        }

        /// <summary>
        /// Only ever clears: when the error is empty it resets the layout and grey hint the same
        /// way SetErrorState does, and a non-empty error leaves the current state untouched.
        /// </summary>
        private void ResetErrorStateIfNeccessary(TextInputLayout layout, TextInputEditText editText, string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                layout.Error = error;
                layout.ErrorEnabled = !string.IsNullOrEmpty(error);
                editText.SetHintTextColor(layout.ErrorEnabled ? Color.Rgb(255, 59, 47) : Color.Rgb(150, 161, 174));
            }
        }

        /// <summary>
        /// Hides the payment error text when the error is empty; it never shows it.
        /// </summary>
        private void ResetPaymentErrorStateIfNeccessary(string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                _paymentsErrorText.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Puts the view about a third of the way down the screen: with a top of 1200 px and a
        /// screen height of 1800 px it scrolls to 1200 − 600 = 600.
        /// </summary>
        private void ScrollTo(View view)
        {
            var yCoordinate = view.GetTopRelativeTo(_scrollView);
            _scrollView.SmoothScrollTo(0, yCoordinate - Resources.DisplayMetrics.HeightPixels / 3);
        }

        /// <summary>
        /// Changes only the background colour, blue or grey; the button's Enabled state is not
        /// touched.
        /// </summary>
        private void SetButtonStyle(Button button, bool isEnabled)
        {
            button.SetBackgroundColor(new Color(ContextCompat.GetColor(RequireContext(),
                isEnabled
                    ? Resource.Color.blue
                    : Resource.Color.insert_color_gray)));
        }

        /// <summary>
        /// The quantity badge shows only for more than one unit: a quantity of 1 hides it, 3 shows
        /// "3".
        /// </summary>
        private void BindProduct(CachingViewHolder viewHolder, CartItemViewModel item, [UsedImplicitly] int index,
            [UsedImplicitly] CompositeDisposable disposable)
        {
            var productImageView = viewHolder.FindCachedView<ImageView>(Resource.Id.product_image);
            var quantityLayout = viewHolder.FindCachedView<FrameLayout>(Resource.Id.quantity_layout);
            var quantity = viewHolder.FindCachedView<TextView>(Resource.Id.productQty);
            quantity.Text = item.QtyValue.ToString();
            productImageView.FromUrl(item.ImageUrl);
            quantityLayout.Visibility = BoolToVisible(item.QtyValue > 1);
        }

        /// <summary>
        /// Inactive methods are drawn at half opacity. Clicks still go to OnPaymentMethodSelected,
        /// which gets the item whatever its IsActive value.
        /// </summary>
        private void BindPaymentMethod(CachingViewHolder viewHolder, PaymentMethodItemViewModel item, [UsedImplicitly] int index,
            [UsedImplicitly] CompositeDisposable disposable)
        {
            var root = viewHolder.FindCachedView<ConstraintLayout>(Resource.Id.root_layout);
            var quantityText = viewHolder.FindCachedView<TextView>(Resource.Id.payment_quantity_text);
            var price = viewHolder.FindCachedView<TextView>(Resource.Id.payment_price);
            var payment_name = viewHolder.FindCachedView<TextView>(Resource.Id.payment_name);

            root.Alpha = item.IsActive ? 1f : 0.5f;

            payment_name.Text = item.Name;
            quantityText.Text = item.QuantityText;
            
            var paymentIcon = viewHolder.FindCachedView<ImageView>(Resource.Id.payment_icon_id);
            // Only Partial and Full set an icon here; other payment types leave the icon view as
            // it is.
            switch (item.PaymentType)
            {
                case PaymentType.Partial:
                    paymentIcon.SetBackgroundResource(Resource.Drawable.ic_card_alfabank);
                    break;
                case PaymentType.Full:
                    paymentIcon.SetBackgroundResource(Resource.Drawable.ic_visa_mc_mir);
                    break;
            }
            
            // One-way binds the price text to item.Price and routes row clicks to the view model.
            // Both are disposed with the row's disposable when the holder is rebound.
            new EBinding
            {
                () => price.Text == item.Price,
                { root, nameof(root.Click), () => ViewModel.OnPaymentMethodSelected(item) },
            }.AddTo(disposable);

            // StartWith draws the current selection at once; later IsSelected changes are moved
            // onto Scheduler before the border is redrawn.
            item.OnPropertyChanges(x => x.IsSelected).StartWith(item.IsSelected)
                .ObserveOn(Scheduler)
                .Subscribe(selected => UpdateView(selected, root))
                .AddTo(disposable);
        }

        /// <summary>
        /// A tap makes this item the replacements view model's SelectedItem. The border then
        /// follows the item's IsSelected, as for payment rows.
        /// </summary>
        private void BindReplacementMethod(CachingViewHolder viewHolder, ReplacementItemViewModel item, [UsedImplicitly] int index,
            [UsedImplicitly] CompositeDisposable disposable)
        {
            var root = viewHolder.FindCachedView<ConstraintLayout>(Resource.Id.root_layout);
            var szoName = viewHolder.FindCachedView<TextView>(Resource.Id.szo_name_id);

            szoName.Text = item.Name;

            new EBinding
            {
                { root, nameof(root.Click), () => ViewModel.ReplacementsViewModel.SelectedItem = item },
            }.AddTo(disposable);

            item.OnPropertyChanges(x => x.IsSelected).StartWith(item.IsSelected)
                .ObserveOn(Scheduler)
                .Subscribe(selected => UpdateView(selected, root))
                .AddTo(disposable);
        }

        /// <summary>
        /// Mask callback: only extractedValue is used, reduced to digits by
        /// PhoneHelper.GetPhoneDigits. Field text longer than 18 characters is cut to 18.
        /// </summary>
        private void OnPhoneChanged(bool maskFilled, string extractedValue, string formattedValue)
        {
            extractedValue = PhoneHelper.GetPhoneDigits(extractedValue);
            if (_customPhoneInput.Text.Length > 18)
            {
                _customPhoneInput.Text = _customPhoneInput.Text.Remove(18);
            }
            
            // For a custom recipient, a number whose first digit is not 9 is rejected. For
            // example, digits "812" clear the value and reset the field to the first four
            // characters of PhoneMask.
            if (_customRecipientToggle.Checked)
            {
                if (extractedValue.Length > 0 && extractedValue[0] != '9')
                {
                    extractedValue = string.Empty;
                    _customPhoneInput.Text = ViewModel.PhoneMask.Substring(0, 4);
                }
            }

            // Writes only on a real change, so the view model is not told of identical values.
            if (ViewModel.CustomPhone != extractedValue)
            {
                ViewModel.CustomPhone = extractedValue;
            }
        }

        /// <summary>
        /// Waits for the parent fragment manager and pops one back-stack entry, returning to the
        /// previous screen.
        /// </summary>
        private async Task GoBackAsync()
        {
            var manager = await this.GetParentFragmentManagerAsync();
            manager.PopBackStack();
        }

        /// <summary>
        /// Porch, floor, flat and intercom fields appear only for delivery methods, and the
        /// delivery time block is hidden only for parcel machines. The drive section appears only
        /// for ByCar: with a car available it shows the car number, otherwise the add-car layout.
        /// </summary>
        private void SwitchState(ReceivingMethod receivingMethod, bool isCarAvailable)
        {
            var showIsDelivery = receivingMethod.IsDelivery();
            _porchInputLayout.Visibility = BoolToVisible(showIsDelivery);
            _floorInputLayout.Visibility = BoolToVisible(showIsDelivery);
            _flatInputLayout.Visibility = BoolToVisible(showIsDelivery);
            _intercomeInputLayout.Visibility = BoolToVisible(showIsDelivery);
            _deliveryTimeTitle.Visibility = BoolToVisible(receivingMethod != ReceivingMethod.ByParcelMachine);
            _deliveryDateTimeInputLayout.Visibility = BoolToVisible(receivingMethod != ReceivingMethod.ByParcelMachine);

            var showIsDrive = receivingMethod == ReceivingMethod.ByCar;
            _driveTitle.Visibility = BoolToVisible(showIsDrive);
            _driveNumberLayout.Visibility = BoolToVisible(showIsDrive && isCarAvailable);
            _driveAddCarLayout.Visibility = BoolToVisible(showIsDrive && !isCarAvailable);
        }

        /// <summary>
        /// Sets the text, then enables or disables the field and its end icon through
        /// SetVisibility.
        /// </summary>
        private void SetText(TextInputEditText editText, string text, bool state)
        {
            editText.Text = text;
            SetVisibility(editText, state);
        }

        /// <summary>
        /// Treats the edit text's grandparent as its TextInputLayout; the cast throws if the layout
        /// nesting differs. Despite the name, it toggles the end icon and Enabled, not the field's
        /// visibility.
        /// </summary>
        private static void SetVisibility(TextInputEditText editText, bool isVisible)
        {
            ((TextInputLayout) editText.Parent.Parent).EndIconVisible = isVisible;
            editText.Enabled = isVisible;
        }

        /// <summary>
        /// Creates the dialog through the activity's FragmentFactory and targets this fragment with
        /// DeliveryDialogRequestCode, which links the dialog back to the checkout.
        /// </summary>
        private void ShowDeliveryDateTime(DeliveryDateTimeViewModel.Parameter parameter)
        {
            var fragmentClazz = Java.Lang.Class.FromType(typeof(DeliveryDateTimeDialog));
            var dateTimeFragment =
                (DeliveryDateTimeDialog) Activity.SupportFragmentManager.FragmentFactory.Instantiate(
                    fragmentClazz.ClassLoader, fragmentClazz.Name);
            dateTimeFragment.Arguments = parameter.ToNavBundle();
            dateTimeFragment.SetTargetFragment(this, DeliveryDialogRequestCode);

            dateTimeFragment.Show(ParentFragmentManager, dateTimeFragment.Tag);
        }

        /// <summary>
        /// Hides checkout and puts the web payment screen in its place, on the back stack so that
        /// Back can return to checkout.
        /// </summary>
        private async Task GoToPaymentAsync(CheckoutWebViewModel.Parameter parameter)
        {
            var manager = await this.GetParentFragmentManagerAsync();
            manager.BeginTransaction()
                .AddToBackStack(null)
                .Hide(this)
                .Replace<CheckoutWebViewFragment>(this, parameter.ToNavBundle())
                .Commit();
        }

        /// <summary>
        /// A null name with PopBackStackInclusive pops every entry on the parent manager's back
        /// stack.
        /// </summary>
        private void OnPopToRoot()
        {
            ParentFragmentManager.PopBackStack(null, AndroidX.Fragment.App.FragmentManager.PopBackStackInclusive);
        }

        /// <summary>
        /// Adds the success screen over the hidden checkout instead of replacing it; the
        /// transaction also goes on the back stack.
        /// </summary>
        private void ShowSuccessfulPayment(CheckoutSuccessViewModel.Parameter parameter)
        {
            ParentFragmentManager.BeginTransaction()
                .AddToBackStack(null)
                .Hide(this)
                .Add<CheckoutSuccessFragment>(this, parameter.ToNavBundle())
                .Commit();
        }

        /// <summary>
        /// Shared by payment and replacement rows: a blue rounded border when selected, grey
        /// otherwise.
        /// </summary>
        private void UpdateView(bool isSelected, View root)
        {
            root.Background = ContextCompat.GetDrawable(Context, isSelected
                ? Resource.Drawable.ic_rounded_border_blue
                : Resource.Drawable.ic_rounded_border_gray);
        }

        /// <summary>
        /// The info page is added over the hidden checkout; AddToBackStack may come after Add
        /// because nothing runs before Commit.
        /// </summary>
        private void OpenLoyaltyPolicy(InfoPageViewModel.Parameter parameter)
        {
            ParentFragmentManager.BeginTransaction()
                .Hide(this)
                .Add<InfoPageFragment>(this, parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Shown as a dialog on the activity's fragment manager with no tag, so it is not tied to
        /// this fragment's manager.
        /// </summary>
        private void OpenPointsPaymentInformer(CheckoutPointsPaymentInformerViewModel.Parameter parameter)
        {
            var fragment = Activity.SupportFragmentManager.FragmentFactory.Instantiate(Activity.ClassLoader,
                       Java.Lang.Class.FromType(typeof(CheckoutPointsPaymentInformerFragment)).Name) 
                   as CheckoutPointsPaymentInformerFragment;
            fragment.Arguments = parameter.ToNavBundle();
            fragment.Show(Activity.SupportFragmentManager, null);
        }

        /// <summary>
        /// The privacy policy opens in a bottom-sheet container on the activity's fragment manager,
        /// like the points informer.
        /// </summary>
        private void OpenPrivacyPolicy(InfoPageViewModel.Parameter parameter)
        {
            var fragment = Activity.SupportFragmentManager.FragmentFactory.Instantiate(
                Activity.ClassLoader,
                Java.Lang.Class.FromType(typeof(BottomSheetInfoPageFragmentContainer)).Name) as BottomSheetInfoPageFragmentContainer;
            fragment.Arguments = parameter.ToNavBundle();
            fragment.Show(Activity.SupportFragmentManager, null);
        }



        /// <summary>
        /// Fills a discount row with its title and amount; the position and disposables are not
        /// used.
        /// </summary>
        private void OnBindItem(CachingViewHolder vh, DiscountItemViewModel viewModel, int pos,
            CompositeDisposable disposables)
        {
            vh.FindCachedView<TextView>(Resource.Id.text_title).Text = viewModel.Title;
            vh.FindCachedView<TextView>(Resource.Id.text_summ).Text = viewModel.Amount;
        }

        /// <summary>
        /// Adapts ShowAddNewCarDialog to a handler that returns nothing, passing the parameter
        /// through unchanged.
        /// </summary>
        private async void OnOpenDrive(CarFormViewModel.Parameter _)
        {
            await ShowAddNewCarDialog(_);
        }

        private async void OnSelectCar(Unit _)
        {
            await OpenSelectCarScreen(_);
        }

        /// <summary>
        /// SafeFireAndForget starts the navigation task without awaiting it, so this handler can
        /// return void.
        /// </summary>
        private void OnOpenAcquiringPayment(CheckoutWebViewModel.Parameter p)
        {
            GoToPaymentAsync(p).SafeFireAndForget();
        }

        private void OnPopToRootHandler(Unit _)
        {
            OnPopToRoot();
        }

        private void OnNavigateBackHandler(Unit _)
        {
            // Starts the back navigation without awaiting it; the handler's Unit argument is
            // ignored.
            GoBackAsync().SafeFireAndForget();
        }

        private void OnOpenErrorProductsScreen(ErrorProductsViewModel.Parameter x)
        {
            ShowErrorProducts(x);
        }
    }
}
