/*
 * An abstract scanner screen that hosts a barcode view, decodes the formats a subclass lists and
 * passes each decoded text to its view model. When the view is created it finds its child views,
 * makes the focus view's bounds the scan frame, wires the cancel button and starts decoding with
 * itself as the result callback. It then follows the view model's ScannerAnalysisEnabled flag,
 * starting or stopping the scanner to match. The camera is resumed and paused with the fragment,
 * and the screen is kept on from OnStart to OnStop. Back presses and cancel both close the scanner
 * by popping the back stack.
 */
using System;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.BarcodeScanner;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.PriceChecker;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Com.Google.Zxing;
using Com.Belrivio.Barcodescanner;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    internal abstract class BaseScannerFragment<T> : BaseFragment<T>, IBarcodeCallback where T : ScreenViewModel, IScannerViewModel
    {
        private const string LogcatTag = "ScannerFragment";

        private ImageView _cancelButton;

        protected BaseScannerFragment(Func<AndroidX.Fragment.App.Fragment, T> newViewModel)
            : base(newViewModel)
        {
        }

        protected abstract BarcodeFormat[] Formats { get; }

        protected LanmerioBarcodeView BarcodeView { get; private set; }

        protected TextView HeaderTextView { get; private set; }

        protected TextView SubHeaderTextView { get; private set; }

        protected View FocusView { get; private set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Sends system back presses to OnBack, which subclasses can override; by default it
            // closes the scanner.
            RequireActivity().OnBackPressedDispatcher.AddCallback(this, OnBack);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            FocusView = view.FindViewById(Resource.Id.viewContent);
            BarcodeView = view.FindViewById<LanmerioBarcodeView>(Resource.Id.barcode_view);

            // The delegate carries its own unsubscribe action, so when the view lifecycle disposes
            // it the handler is removed from this FocusView and a recreated view does not leave
            // handlers on the old one.
            FocusView.LayoutChange += new EBind.DisposableDelegate<EventHandler<View.LayoutChangeEventArgs>>(OnFocusViewLayoutChange, UnsubscribeFocusViewLayoutChange)
                .AutoDispose(ViewLifecycleOwner);

            HeaderTextView = view.FindViewById<TextView>(Resource.Id.textViewTitle);
            SubHeaderTextView = view.FindViewById<TextView>(Resource.Id.subHeader);
            _cancelButton = view.FindViewById<ImageView>(Resource.Id.imageViewCancel);
            var binding = new EBind.EBinding();
            binding.Add(_cancelButton, nameof(Button.Click), OnClose);
            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The decoder is built before Start, so decoding is limited to the formats the
            // subclass returns from Formats.
            BarcodeView.SetDecoderFactory(new DefaultDecoderFactory(Formats));
            BarcodeView.Start(this);

            var o = ViewModel;
            // StartWith pushes the current flag at once, so a scanner that starts with analysis
            // disabled is stopped right after the Start call above; later changes are moved to the
            // main thread because they touch the view.
            o.OnPropertyChanges(p => p.ScannerAnalysisEnabled)
                    .StartWith(ViewModel.ScannerAnalysisEnabled)
                    .ObserveOn(MainThread.Scheduler)
                    .Subscribe(SetScannerState)
                    .AutoDispose(ViewLifecycleOwner);
        }

        protected virtual void OnBack() => OnClose();

        public override void OnResume()
        {
            base.OnResume();

            BarcodeView.Resume();
        }

        public override void OnPause()
        {
            base.OnPause();

            BarcodeView.Pause();
        }

        public override void OnStart()
        {
            base.OnStart();

            // The keep-screen-on flag is set only for AppCompat hosts and is cleared again in
            // OnStop.
            if (Activity is AndroidX.AppCompat.App.AppCompatActivity activity && activity.Window is global::Android.Views.Window window)
            {
                window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        public override void OnStop()
        {
            base.OnStop();

            if (Activity is AndroidX.AppCompat.App.AppCompatActivity activity)
            {
                activity.Window?.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        /// <summary>
        /// A null result is ignored; otherwise only the decoded text reaches the view model.
        /// </summary>
        protected virtual Task OnBarcodeResult(BarcodeResult result)
        {
            if (result != null)
            {
                ViewModel.OnBarcodeResult(result.Text);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The callback interface returns void, so this method awaits the overridable task form,
        /// which lets subclasses do asynchronous work per result.
        /// </summary>
        public virtual async void BarcodeResult(BarcodeResult result) => await OnBarcodeResult(result);

        private void OnLayoutChange(View.LayoutChangeEventArgs args)
        {
            // The layout change arguments hold the focus view's new edges relative to its parent,
            // so the scan frame follows that view whenever it is laid out again.
            var framingRect = new Rect(args.Left, args.Top, args.Right, args.Bottom);
            
            BarcodeView.SetRect(framingRect);
        }

        protected virtual void OnTorch() => BarcodeView.ToggleTorch();

        protected virtual void OnClose()
        {
            if (IsAdded)
            {
                // The IsAdded check avoids touching ParentFragmentManager after detach; a null
                // name with the inclusive flag pops the whole parent back stack, not only this
                // entry.
                ParentFragmentManager.PopBackStack(null, AndroidX.Fragment.App.FragmentManager.PopBackStackInclusive);
            }
        }

        /// <summary>
        /// The dialog cannot be cancelled by back or by an outside touch, so OK is the only way
        /// out, and it reports the dismissal to the view model.
        /// </summary>
        protected virtual void ShowAlert(UserMessage message) => new AndroidX.AppCompat.App.AlertDialog.Builder(Context)
             .SetTitle(message.Title)
             .SetMessage(message.Message)
             .SetPositiveButton("OK", (_, _) => ViewModel.OnDialogErrorOkClicked())
             .SetCancelable(false)
             .Show()
             .SetCanceledOnTouchOutside(false);

        protected void SetScannerState(bool isEnabled)
        {
            if (isEnabled)
            {
                BarcodeView.Start(this);
            }
            else
            {
                BarcodeView.Stop();
            }
        }

        private void OnFocusViewLayoutChange(object sender, View.LayoutChangeEventArgs args) => OnLayoutChange(args);

        private void UnsubscribeFocusViewLayoutChange(EventHandler<View.LayoutChangeEventArgs> handler) => FocusView.LayoutChange -= handler;
    }
}
