/*
 * Shows a bottom sheet where the user picks an order cancellation reason from a radio list and may
 * type a description; the outcome arrives through the task from Execute. Proceed completes the
 * task with the view model's GetResult, while close, or destruction of the fragment, completes it
 * with null. A tapped reason goes through the adapter to ViewModel.OnItemSelected, and when the
 * view model's OnItemSelectedCommand emits, the keyboard opens for reasons that require a comment.
 * Because the dialog window resizes with the keyboard, a global layout listener tracks the visible
 * frame's bottom edge and re-lays out, refocuses or scrolls the list when it moves.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Profile.Orders.Dto;
using EBind;
using Google.Android.Material.RadioButton;
using Google.Android.Material.TextField;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading.Tasks;

namespace Lanmerio.Android.Profile.Orders
{
    class AskForOrderCancellationReasonFragment : BaseBottomSheetDialogFragment<AskForOrderCancellationReasonViewModel>
    {
        /// <summary>
        /// Bottom of the visible display frame seen on the last layout pass; null until the first
        /// pass, which only records it.
        /// </summary>
        private int? _previousViewBottom;

        readonly TaskCompletionSource<AskForOrderCancellationReasonViewModel.Result?> _tcs = new TaskCompletionSource<AskForOrderCancellationReasonViewModel.Result?>();

        /// <summary>
        /// The view model is created from the PossibleOrderCancellationReasonsDto passed as this
        /// fragment's navigation parameter.
        /// </summary>
        public AskForOrderCancellationReasonFragment(Func<PossibleOrderCancellationReasonsDto, AskForOrderCancellationReasonViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<PossibleOrderCancellationReasonsDto>()))
        {
        }

        protected override int LayoutId => Resource.Layout.ask_for_order_cancellation_reason_fragment;
        public override int Theme => Resource.Style.Widget_Lanmerio_BottomSheetDialogTheme;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // AdjustResize shrinks the dialog window when the soft keyboard opens, which changes
            // the visible frame that OnGlobalLayout compares.
            Dialog.Window.SetSoftInputMode(SoftInput.AdjustResize);

            var dialogTitleTextView = view.FindViewById<TextView>(Resource.Id.dialogTitleTextView);
            var closeButton = view.FindViewById<View>(Resource.Id.closeButton);
            var proceedButton = view.FindViewById<Button>(Resource.Id.proceedButton);
            var reasonDescriptionTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.reasonDescriptionTextInputLayout);
            var reasonDescriptionTextInputEditText = view.FindViewById<TextInputEditText>(Resource.Id.reasonDescriptionTextEditText);
            var possibleReasonsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.possibleReasonsRecyclerView);

            possibleReasonsRecyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(-6, true));
            possibleReasonsRecyclerView.SetAdapter(new ObservableRecyclerAdapter<SelectionItemViewModel<CancellationReasonDto>, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.cancellation_reason_list_item,
                DataSource = ViewModel.Items,
                BindViewHolderDelegate = OnBindItem,
                ClickCallback = OnItemSelected
            });

            dialogTitleTextView.Text = ViewModel.ScreenTitle;
            proceedButton.Text = ViewModel.ProceedButtonText;
            reasonDescriptionTextInputLayout.Hint = ViewModel.TextEditHint;
            // A length filter on the layout's edit text caps input at ViewModel.MaxTextLength
            // characters.
            reasonDescriptionTextInputLayout.EditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(ViewModel.MaxTextLength) });
            // Plain-text raw input type together with ImeAction.Done makes the keyboard offer a
            // Done key rather than a newline.
            reasonDescriptionTextInputEditText.ImeOptions = ImeAction.Done;
            reasonDescriptionTextInputEditText.SetRawInputType(InputTypes.ClassText);

            // Proceed's enabled state follows ViewModel.IsCanProceed, and
            // ViewModel.ReasonDescription is bound to the edit text's content.
            new EBinding()
                .Add(closeButton, nameof(closeButton.Click), () => { OnAnswer(null); })
                .Add(proceedButton, nameof(proceedButton.Click), () => { OnAnswer(ViewModel.GetResult()); })
                .Add(() => proceedButton.Enabled == ViewModel.IsCanProceed)
                .Add(() => ViewModel.ReasonDescription == reasonDescriptionTextInputLayout.EditText.Text)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.OnItemSelectedCommand.SafeSubscribe(_ => ShowKeyboardIfNeed(), ViewLifecycleOwner);

            // The handler is wrapped so that disposing it removes it from the ViewTreeObserver,
            // and tying that to ViewLifecycleOwner detaches it when the view is destroyed.
            View.ViewTreeObserver.GlobalLayout += new DisposableDelegate<EventHandler>(OnGlobalLayout, h =>
            {
                View.ViewTreeObserver.GlobalLayout -= h;
            }).AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Compares the current visible frame bottom with the last one. For example, 1800 then 1100
        /// means the frame shrank, so the view is re-laid out and the list scrolls to the selected
        /// reason; 1100 then 1800 re-lays out and requests focus on the root view.
        /// </summary>
        void OnGlobalLayout(object sender, EventArgs e)
        {
            Rect r = new Rect();
            View.GetWindowVisibleDisplayFrame(r);

            if (_previousViewBottom != null)
            {
                if (_previousViewBottom.Value != r.Bottom)
                {
                    View.RequestLayout();
                }

                if (_previousViewBottom.Value < r.Bottom)
                {
                    View.RequestFocus();
                }
                else if (_previousViewBottom.Value > r.Bottom)
                {
                    var recycler = View.FindViewById<RecyclerView>(Resource.Id.possibleReasonsRecyclerView);
                    int selectedIndex = ViewModel.SelectedIndex;

                    LinearLayoutManager layoutManager = (LinearLayoutManager) recycler.GetLayoutManager();
                    // Only positions strictly between the first and last visible items count as
                    // visible, so with first 2 and last 6, a selected index of 2 or 6 still causes
                    // a scroll.
                    bool isVisible = layoutManager.FindFirstVisibleItemPosition() < selectedIndex
                                     && selectedIndex < layoutManager.FindLastVisibleItemPosition();

                    if (!isVisible)
                    {
                        layoutManager.ScrollToPosition(selectedIndex);
                    }
                }
            }

            _previousViewBottom = r.Bottom;
        }

        private void ShowKeyboardIfNeed()
        {
            // With no selection, or with a reason whose commentary is optional, nothing happens.
            if (ViewModel.SelectedItem?.Item.IsCommentaryObligatory == true)
            {
                TextInputEditText reasonDescriptionTextInputEditText = View.FindViewById<TextInputEditText>(Resource.Id.reasonDescriptionTextEditText);

                reasonDescriptionTextInputEditText.RequestFocus();

                InputMethodManager inputMethodManager = InputMethodManager.FromContext(reasonDescriptionTextInputEditText.Context);
                // Focus is requested first so the input method targets the description field.
                inputMethodManager.ShowSoftInput(reasonDescriptionTextInputEditText, ShowFlags.Implicit);
            }
        }

        /// <summary>
        /// The item view is the radio button itself, and its Checked state follows item.Selected
        /// through a binding added to the disposable the adapter supplies.
        /// </summary>
        static void OnBindItem(CachingViewHolder holder, SelectionItemViewModel<CancellationReasonDto> item, int position, CompositeDisposable disposable)
        {
            var element = (MaterialRadioButton)holder.ItemView;

            element.Text = item.Item.Reason;

            new EBinding()
                .Add(() => element.Checked == item.Selected)
                .AddTo(disposable);
        }

        private void OnItemSelected(CachingViewHolder cachingViewHolder, SelectionItemViewModel<CancellationReasonDto> listPickerItemViewModel, int position)
        {
            ViewModel.OnItemSelected(position);
        }

        public Task<AskForOrderCancellationReasonViewModel.Result?> Execute()
        {
            return _tcs.Task;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _tcs.TrySetResult(null);
        }

        void OnAnswer(AskForOrderCancellationReasonViewModel.Result? result)
        {
            _tcs.TrySetResult(result);
            Dismiss();
        }
    }
}
