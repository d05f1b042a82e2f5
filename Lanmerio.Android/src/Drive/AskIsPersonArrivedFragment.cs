/*
 * Asks in a bottom sheet whether the person has arrived and hands the answer to whoever awaits
 * Execute. The answer arrives on a single-use TaskCompletionSource. Close and no complete it
 * directly, yes goes through the view model, and destroying the fragment completes it with
 * Rejected. A default-car section shows either the current car, which opens a car selector, or an
 * add-car cell, which opens the add-car popup and passes the result back to the view model.
 */
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Helpers;
using Google.Android.Material.Button;
using System;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using EBind;

namespace Lanmerio.Android.Drive
{
    class AskIsPersonArrivedFragment : BaseBottomSheetDialogFragment<AskIsPersonArrivedViewModel>
    {
        /// <summary>
        /// The view-model parameter is read from the fragment's navigation arguments, so the sheet
        /// must be given those arguments before it is created.
        /// </summary>
        public AskIsPersonArrivedFragment(Func<AskIsPersonArrivedViewModel.Parameter, AskIsPersonArrivedViewModel> newViewModel)
            : base(fragment => newViewModel(fragment.RequireNavParam<AskIsPersonArrivedViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.AskIsPersonArrivedFragment;
        public override int Theme => Resource.Style.LocalBottomSheetDialogThemeOverlay;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Answers published by the view model are moved to the main thread, because OnAnswer
            // dismisses the dialog. The subscription lasts until the fragment, not only its view,
            // is destroyed.
            ViewModel.OnAnswerCommand
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(OnAnswer)
                .AutoDispose(this, Lifecycle.Event.OnDestroy);
        }

        private UserCarCell _defaultCarCell;
        private AddNewCarCell _addNewCarCell;
        private MaterialButton _yesButton;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            var closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton);
            var messageTextView = view.FindViewById<TextView>(Resource.Id.messageTextView);
            _yesButton = view.FindViewById<MaterialButton>(Resource.Id.yesButton);
            var noButton = view.FindViewById<AppCompatButton>(Resource.Id.noButton);
            var selectDefaultCarLabelTextView = view.FindViewById<TextView>(Resource.Id.selectDefaultCarLabelTextView);
            _defaultCarCell = view.FindViewById<UserCarCell>(Resource.Id.defaultCarCell);
            _addNewCarCell = view.FindViewById<AddNewCarCell>(Resource.Id.addNewCarCell);

            selectDefaultCarLabelTextView.Text = ViewModel.DefaultCarSectionTitle;
            _yesButton.Text = ViewModel.YesButtonText;
            noButton.Text = ViewModel.NoButtonText;
            messageTextView.Text = ViewModel.Message;
            titleTextView.Text = ViewModel.Title;

            SpannableStringBuilder text = new SpannableStringBuilder(ViewModel.Message);
            text.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, ViewModel.Message.Length, SpanTypes.ExclusiveExclusive);
            titleTextView.TextFormatted = text;

            var binding = new EBinding();
            binding.Add(() => titleTextView.Text == ViewModel.Title);
            // The binding re-runs ShowDefaultCarSection whenever ViewModel.DefaultCar changes,
            // including after a car is picked or added.
            binding.Add(() => ShowDefaultCarSection(ViewModel.DefaultCar));
            binding.Add(_defaultCarCell, nameof(_defaultCarCell.Click), async () => await OpenSelectCarScreen());
            binding.Add(_addNewCarCell, nameof(_addNewCarCell.Click), async () => await OpenAddCarPopup());
            binding.Add(closeButton, nameof(closeButton.Click), () => OnAnswer(AgreeState.Rejected));
            // Unlike close and no, yes does not complete the task here. It passes the approval to
            // ViewModel.Reply, and only a value from OnAnswerCommand reaches OnAnswer.
            binding.Add(_yesButton, nameof(_yesButton.Click), () => ViewModel.Reply(AgreeState.Approved));
            binding.Add(noButton, nameof(noButton.Click), () => OnAnswer(AgreeState.Declined)); 
            binding.AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
        }

        private async Task OpenSelectCarScreen()
        {
            // With no AppCompatActivity in front, the tap does nothing and the default car stays
            // as it is.
            if (Xamarin.Essentials.Platform.CurrentActivity is not AppCompatActivity activity)
            {
                return;
            }

            var sheet = activity.SupportFragmentManager.FragmentFactory.Instantiate<SelectCarFragment>();
            if (sheet != null)
            {
                sheet.Show(activity.SupportFragmentManager, null);
                // A null result from the selector leaves the current default car unchanged.
                var defaultCar = await sheet.Execute();
                if (defaultCar != null)
                {
                    ViewModel.DefaultCar = defaultCar;
                }
            }
        }

        /// <summary>
        /// The task can complete only once. TrySetResult makes the first answer win and ignores
        /// later ones.
        /// </summary>
        private readonly TaskCompletionSource<AgreeState> _tcs = new TaskCompletionSource<AgreeState>();

        /// awaits user reply
        public Task<AgreeState> Execute() => _tcs.Task;

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Completes with Rejected when nothing answered before destruction, so a caller
            // awaiting Execute does not wait forever. After a real answer this call has no effect.
            _tcs.TrySetResult(AgreeState.Rejected);
        }

        private void OnAnswer(AgreeState result)
        {
            // The result is set before Dismiss, so the Rejected set later in OnDestroy is ignored.
            _tcs.TrySetResult(result);
            Dismiss();
        }

        /// <summary>
        /// A null car hides the default-car cell, shows the add-car cell and disables yes. A car
        /// does the opposite and fills the cell.
        /// </summary>
        private void ShowDefaultCarSection(Car car)
        {
            var isDefaultCarExist = car != null;
            _defaultCarCell.Visibility = Converter.BoolToVisible(isDefaultCarExist);
            _yesButton.Enabled = isDefaultCarExist;
            _addNewCarCell.Visibility = Converter.BoolToVisible(!isDefaultCarExist);
            if (isDefaultCarExist)
            {
                _defaultCarCell.CarNumber = car.CarNumber;
                _defaultCarCell.CarDescription = GetCarDescription(car.CarColor, car.CarMark);
                // Called after both properties are assigned so the cell redraws with the new
                // values.
                _defaultCarCell.ForceChangeData();
            }
        }

        private string GetCarDescription(string color, string mark)
        {
            // For example, "white" and "abc" give "white abc". A null color gives " abc", because
            // string concatenation treats null as empty.
            return color + " " + mark;
        }

        private async Task OpenAddCarPopup()
        {
            if (Xamarin.Essentials.Platform.CurrentActivity is AppCompatActivity activity)
            {
                // The factory comes from the DI container so the new sheet receives its view-model
                // factory through its constructor.
                var fragmentFactory = DryIoc.Resolver.Resolve<FragmentFactory>(DI.ResolverBecauseConstructorInjectionIsNotPossible);
                var sheet = fragmentFactory.Instantiate<AddCarPopupFragment>();
                // Sets the form parameter as navigation arguments before Show, because the form's
                // base constructor reads it with RequireNavParam.
                sheet.Arguments = new CarFormViewModel.Parameter(null).ToNavBundle();
                sheet.Show(activity.SupportFragmentManager, string.Empty);
                // WaitAddingCar yields null when the form closes without saving. UpdateCars is
                // called with the result either way.
                var car = await sheet.WaitAddingCar();
                await ViewModel.UpdateCars(car);
            }
        }
    }
}
