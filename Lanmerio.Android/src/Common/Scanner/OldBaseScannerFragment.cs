/*
 * Base fragment for barcode scanning screens. After the view is created, it finds the scanner
 * views, builds the decoder from the subclass's formats and starts decoding. Decoding is then
 * switched on and off to follow the view model's ScannerAnalysisEnabled. The camera pauses and
 * resumes with the fragment, and the screen stays on between OnStart and OnStop. Each decoded
 * result passes through BarcodeResult and the overridable OnBarcodeResult to the view model. Back
 * press and the close button both end in OnClose. Event handlers and subscriptions are tied to the
 * view lifecycle, so they are released when the view is destroyed.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Ecom.PriceChecker;
using Lanmerio.Common.Base;
using Lanmerio.Common.BarcodeScanner;
using Lanmerio.Common.Ecom.PriceChecker;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Com.Google.Zxing;
using Com.Belrivio.Barcodescanner;
using EBind;
using Lifecycle = AndroidX.Lifecycle.Lifecycle;
using Window = Android.Views.Window;

namespace Lanmerio.Android.Common.Scanner
{
    internal abstract class OldBaseScannerFragment<T> : BaseFragment<T>, IBarcodeCallback
        where T : ScreenViewModel, IScannerViewModel
    {
        private const string LogcatTag = "ScannerFragment";

        private ImageView _cancelButton;

        /// <summary>
        /// Read once, in OnViewCreated, when the decoder factory is built.
        /// </summary>
        protected abstract BarcodeFormat[] Formats { get; }

        protected LanmerioBarcodeView BarcodeView { get; private set; }
        protected TextView HeaderTextView { get; private set; }
        protected TextView SubHeaderTextView { get; private set; }
        protected View FocusView { get; private set; }

        protected OldBaseScannerFragment(Func<Fragment, T> newViewModel) : base(newViewModel) { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Registered with this fragment as lifecycle owner, so the back callback is active
            // only while the fragment is started and is removed when it is destroyed.
            RequireActivity().OnBackPressedDispatcher.AddCallback(this, OnBack);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            FocusView = view.FindViewById(Resource.Id.fl_view_finder);
            BarcodeView = view.FindViewById<LanmerioBarcodeView>(Resource.Id.barcodeView);

            // Each layout change of the focus frame updates the scan rectangle. The handler is
            // removed again when the view lifecycle ends.
            FocusView.LayoutChange += new DisposableDelegate<EventHandler<View.LayoutChangeEventArgs>>(
                    (o, args) => OnLayoutChange(args),
                    handler => FocusView.LayoutChange -= handler)
                .AutoDispose(ViewLifecycleOwner);

            HeaderTextView = view.FindViewById<TextView>(Resource.Id.bottom_label);
            // HeaderTextView is bound to bottom_label and SubHeaderTextView to header.
            SubHeaderTextView = view.FindViewById<TextView>(Resource.Id.header);
            _cancelButton = view.FindViewById<ImageView>(Resource.Id.close);

            new EBinding()
                .Add(_cancelButton, nameof(View.Click), OnClose)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The decoder factory is set before Start so decoding uses only the subclass's
            // formats.
            BarcodeView.SetDecoderFactory(new DefaultDecoderFactory(Formats));
            BarcodeView.Start(this);

            // StartWith applies the current value at once instead of waiting for the first change.
            // ObserveOn keeps the Start and Stop calls on the main thread.
            ViewModel.OnPropertyChanges(vm => vm.ScannerAnalysisEnabled)
                     .StartWith(ViewModel.ScannerAnalysisEnabled)
                     .ObserveOn(MainThread.Scheduler)
                     .Subscribe(SetScannerState).AutoDispose(ViewLifecycleOwner);
        }

        protected virtual void OnBack()
        {
            OnClose();
        }

        public override void OnResume()
        {
            base.OnResume();
            // The barcode view resumes and pauses together with the fragment, so the camera is
            // released while the fragment is not in the foreground.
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
            // The keep-screen-on flag is set only when the host is an AppCompatActivity with a
            // window; OnStop clears it under the same condition.
            if (Activity is AppCompatActivity {Window: { }} activity)
            {
                Window window = activity.Window;
                window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            if (Activity is AppCompatActivity {Window: { }} activity)
            {
                Window window = activity.Window;
                window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        /// <summary>
        /// Null results are ignored; subclasses can override this to handle a result
        /// asynchronously.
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
        /// Decoder callback; it awaits the overridable hook.
        /// </summary>
        public virtual async void BarcodeResult(BarcodeResult result)
        {
            await OnBarcodeResult(result);
        }

        private void OnLayoutChange(View.LayoutChangeEventArgs args)
        {
            // Built from the focus frame's new layout bounds, which are relative to its parent.
            Rect rect = new(args.Left, args.Top, args.Right, args.Bottom);
            BarcodeView.SetRect(rect);
        }

        protected virtual void OnTorch()
        {
            BarcodeView.ToggleTorch();
        }

        protected virtual void OnClose()
        {
            // ParentFragmentManager throws when the fragment is not attached, so the pop happens
            // only while it is added.
            if (IsAdded)
            {
                ParentFragmentManager.PopBackStack(null, 1);
            }
        }

        protected virtual void ShowAlert(UserMessage message)
        {
            // The dialog cannot be cancelled by back or by an outside tap, so only the OK button
            // closes it and notifies the view model.
            new AlertDialog.Builder(Context)
                .SetTitle(message.Title)
                .SetMessage(message.Message)
                .SetPositiveButton("OK", (a, b) =>
                {
                    ViewModel.OnDialogErrorOkClicked();
                })
                .SetCancelable(false)
                .Show().SetCanceledOnTouchOutside(false);
        }

        /// <summary>
        /// True starts decoding with this fragment as callback; false stops it.
        /// </summary>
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
    }
}
