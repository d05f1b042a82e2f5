/*
 * Launcher activity that also receives the view links its intent filters declare. OnCreate
 * initializes Firebase, hands the launch intent to AppIntentHandler, then resolves a
 * SplashViewModel and subscribes its commands to the navigation methods below before starting it.
 * Each navigation method except OpenQRCode finishes this activity, so the splash leaves the back
 * stack. The view shows either a card splash with a PDF417 code and optional Lottie animation or
 * an error layout, chosen through the view model's State. OnStop records a background transition
 * with the safe entrance manager.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Helpers;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Android.SafeEntrance;
using Lanmerio.Common.Cache;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.SafeEntrance.Managers;
using Lanmerio.Common.Splash;
using Firebase;
using Xamarin.Interfaces.Android.Extensions;

namespace Lanmerio.Android
{
    [Activity(Label = "@string/app_name",
        Theme = "@style/AppTheme.Splash",
        MainLauncher = true,
        Exported = true,
        ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new string[] { Intent.ActionView },
        AutoVerify = true,
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "lanmerio_2")]
    [IntentFilter(new string[] { Intent.ActionView },
        AutoVerify = true,
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataSchemes = new[] { "http", "https" },
        DataHosts = new[] { "test.links.retail.example", "links.retail.example", "test.slinks.retail.example", "slinks.retail.example" })]
    internal class StartActivity : BaseActivity
    {
        private ImageView _errorImage;

        private View _errorLayout;
        private View _qrCodeSplashLayout;

        private SplashViewModel vm;

        // Set to true in OnCreate and never reset in this class, so it stays true for the rest of
        // the process once the splash has been created.
        public static bool WasLaunched { get; private set; }

        private void MelleLiaTest()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            FirebaseApp.InitializeApp(this);
            // Handles the intent this activity was launched with, including links matched by the
            // intent filters above,
            // before the view model starts: it may open the main screen at once, which takes the link.
            AppIntentHandler.HandleIntent(Intent);

            vm = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<SplashViewModel>();

            // These subscriptions are made before vm.Start is called further down, and each one is
            // tied to this activity through SafeSubscribe.
            vm.OpenMainScreenCommand.SafeSubscribe(GoToMainActivity, this);
            vm.OpenQRCodeCommand.SafeSubscribe(OpenQRCode, this);
            vm.OpenAskForExtraSafeScreenCommand.SafeSubscribe(OpenAskSafeEntrance, this);
            vm.OpenSafeEntranceScreenCommand.SafeSubscribe(OpenEnterPinCode, this);

            var cache = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ICache>();
            // Each URL the command emits goes through PerformDebouncingTask to
            // LottieHelper.CacheAnimation, with results observed on the main thread; the
            // subscription is disposed when the activity is destroyed.
            vm.CacheAnimationCommand
                .PerformDebouncingTask(url => LottieHelper.CacheAnimation(url))
                .ObserveOn(MainThread.Scheduler)
                .Subscribe()
                .AutoDisposeOnDestroy(this);

            vm.UncacheAnimationCommand
                .PerformDebouncingTask(url => LottieHelper.RemoveAnimation(url))
                .ObserveOn(MainThread.Scheduler)
                .Subscribe()
                .AutoDisposeOnDestroy(this);

            vm.OnPropertyChanges(x => x.State)
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(OnStateSet)
                .AutoDispose(this, Lifecycle.Event.OnDestroy);

            // Not awaited: OnCreate goes on building the view while the view model starts.
            vm.Start()
                .SafeFireAndForget();

            var layoutId = Resource.Layout.fr_loyalty_program_card_pdf_417_portrait;
            // The layout id is set before base.OnCreate, and every view below is looked up only
            // after base.OnCreate returns.
            SetLayoutId(layoutId);

            base.OnCreate(savedInstanceState);

            WasLaunched = true;

            // Lets the window lay out across the whole screen, including the areas behind the
            // system bars.
            Window.AddFlags(WindowManagerFlags.LayoutInScreen | WindowManagerFlags.LayoutNoLimits);

            _qrCodeSplashLayout = FindViewById<View>(Resource.Id.include_qrCodeSplashLayout);
            _errorLayout = FindViewById<View>(Resource.Id.include_errorLayout);
            _errorImage = _errorLayout.FindViewById<ImageView>(Resource.Id.image_error);

            var qrCodeTextView = _qrCodeSplashLayout.RequireView<LinearLayout>(Resource.Id.ll_showLoyaltyCard);
            var errorTitle = _errorLayout.FindViewById<TextView>(Resource.Id.text_errorTitle);
            var errorMessage = _errorLayout.FindViewById<TextView>(Resource.Id.text_errorMessage);
            var errorRetryButton = _errorLayout.FindViewById<Button>(Resource.Id.button_errorRetry);
            var qrCodeButton = _errorLayout.FindViewById<Button>(Resource.Id.button_qrCode);

            var layoutContainer = _errorLayout.FindViewById<View>(Resource.Id.layout_container);

            if (vm.IsCustomSplashAnimationEnabled)
            {
                // Loads the animation on a thread-pool thread and blocks here for its result, so
                // it is in place before OnCreate returns; a null result leaves the animation view
                // untouched.
                var animation = Task.Run(() => LottieHelper.GetAnimation(vm.CustomSplashAnimationUrl)).Result;

                if (animation != null)
                {
                    var lottieAnimationView = _qrCodeSplashLayout.RequireView<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.loyaltyAnimation);
                    lottieAnimationView.Visibility = ViewStates.Visible;
                    // Keeps the card text layout drawn above the animation view, which is now
                    // visible.
                    qrCodeTextView.BringToFront();

                    lottieAnimationView.ImageAssetsFolder = "Assets/";
                    lottieAnimationView.EnableHardwareAcceleration();
                    lottieAnimationView.Composition = animation;
                    lottieAnimationView.PlayAnimation();
                }
            }

            qrCodeButton.Text = vm.QRCodeButtonText;

            layoutContainer.Visibility = ViewStates.Gone;

            // Property lambdas keep the views in step with the view model, the call lambdas rerun
            // SetQrCode and OnStateSet with the current values, and the three-part entries wire
            // the buttons' Click events to view model handlers; all of it is disposed on destroy.
            new EBind.EBinding
            {
                () => SetQrCode(vm.QrCode),
                () => errorRetryButton.Text == vm.RetryButtonText,
                () => qrCodeButton.Visibility == Converter.BoolToVisible(vm.IsQRCodeButtonVisible),
                () => OnStateSet(vm.State),
                () => errorTitle.Text == vm.ErrorTitle,
                () => errorMessage.Text == vm.ErrorMessage,
                { errorRetryButton, "Click", vm.OnRetryClick },
                { qrCodeButton, "Click", vm.OnQRCodeClick },
            }.AutoDispose(this, Lifecycle.Event.OnDestroy);


            MelleLiaTest();
        }

        protected override void OnStop()
        {
            base.OnStop();

            var safeEntranceManager = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ISafeEntranceManager>();
            // Runs on every stop of this activity, not only when the app is closed.
            safeEntranceManager.MarkBackgroundTransitionForSafeEntrance();
        }

        private void SetQrCode(string qrCode)
        {
            // Checks the view model's flag rather than the qrCode argument, so the card views stay
            // hidden while it reports an empty code.
            if (vm.IsQrCodeEmpty)
            {
                return;
            }

            var qrCodeImageView = _qrCodeSplashLayout.RequireView<ImageView>(Resource.Id.image_loyaltyCard);
            var loyaltyStoreCard = _qrCodeSplashLayout.RequireView<TextView>(Resource.Id.text_lanmerioClubCard);
            var cardDescription = _qrCodeSplashLayout.RequireView<TextView>(Resource.Id.tv_cardDescription);

            // If Resources or DisplayMetrics is null, int.MaxValue is used, which gives the
            // regular text; a height that PxToDp turns into 640 gets the small-display text, and
            // 641 gets the regular one.
            cardDescription.Text = Converter.PxToDp(Resources?.DisplayMetrics?.HeightPixels ?? int.MaxValue) <= 640
                ? vm.LoyaltyCardSubTextForSmallDisplays
                : vm.LoyaltyCardSubText;

            qrCodeImageView.Visibility = ViewStates.Visible;
            loyaltyStoreCard.Visibility = ViewStates.Visible;
            cardDescription.Visibility = ViewStates.Visible;

            qrCodeImageView.SetPDF417Code(qrCode);
        }

        private void OnStateSet(SplashViewModel.VisualState visualState)
        {
            // None leaves both layouts as they are; every other state swaps the card splash for
            // the error layout, and nothing here switches back.
            if (visualState == SplashViewModel.VisualState.None)
            {
                return;
            }
            _qrCodeSplashLayout.Visibility = ViewStates.Gone;
            _errorLayout.Visibility = ViewStates.Visible;
            
            // QrCodeError gets the general error image; every other state that is not None gets
            // the no-internet image.
            var imageId = visualState == SplashViewModel.VisualState.QrCodeError
                ? Resource.Mipmap.error
                : Resource.Mipmap.error_no_internet;
            _errorImage.SetImageResource(imageId);
        }

        private void OpenQRCode(Unit unit)
        {
            // The card fragment comes from the DI resolver and is shown as a dialog over the
            // splash, which stays open.
            var cardFragment = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<LoyaltyCardPdf417PortraitFragment>();
            cardFragment.Show(SupportFragmentManager, cardFragment.Tag);
        }

        private void GoToMainActivity(Unit unit)
        {
            var intent = new Intent(this, typeof(MainActivity));
            // ClearTop and NewTask start MainActivity in a task of its own, clearing activities
            // above it, and Finish then removes the splash.
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.AddFlags(ActivityFlags.NewTask);
            StartActivity(intent);
            Finish();
        }

        private void OpenAskSafeEntrance(Unit unit)
        {
            // Opens the safe entrance question page and closes the splash so back navigation
            // cannot return to it.
            SafeEntranceHelper.OpenAskForSafeEntrancePageFromSpash(this);
            Finish();
        }

        private void OpenEnterPinCode(Unit unit)
        {
            // Opens the PIN entry page and closes the splash in the same way.
            SafeEntranceHelper.OpenEnterPinPageFromSplash(this);
            Finish();
        }
    }
}
