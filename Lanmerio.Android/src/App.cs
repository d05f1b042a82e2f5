/*
 * Starts the Android application: it configures WebView data directories, the DI container,
 * analytics, crash reporting, data binding rules, Xamarin.Essentials, Lottie and Glide in one
 * ordered OnCreate, and frees memory when the OS asks. Whether this is the main process decides
 * whether YandexMetrica is activated, while the DI container built first supplies the listener and
 * the Mellelia analytics object used later in the same method. OnTrimMemory depends on Glide
 * having been initialised by OnCreate. LinkerPleaseInclude holds methods that reference platform
 * members so they stay referenced by code.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using AsyncAwaitBestPractices;
using Bumptech.Glide;
using DryIoc;
using EBind;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Android.App;
using Android.Runtime;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android.Common;
using Lanmerio.Android.DependencyInjection;
using Lanmerio.Android.AppAnalytics.YandexMetrica;
using Lanmerio.Common;
using Lanmerio.Common.Analytics.MelleliaSdk;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Bumptech.Glide.Load.Engine.Cache;
using Com.Airbnb.Lottie;
using Com.Yandex.Metrica;
using Xamarin.Essentials;

namespace Lanmerio.Android
{
    [Application(
        AllowBackup = true,
        Icon = "@mipmap/ic_launcher",
        RoundIcon = "@mipmap/ic_launcher_round",
        Label = "@string/app_name",
        SupportsRtl = false,
        LargeHeap = true,
        Theme = "@style/AppTheme",
        HardwareAccelerated = true,
        NetworkSecurityConfig = "@xml/network_security_config"
        )]
    internal class App : Application
    {
        /// <summary>
        /// True only when the process name equals the package name exactly; secondary processes,
        /// whose names carry a suffix after the package name, and a null package name both give
        /// false.
        /// </summary>
        private bool IsMainProcess => PackageName?.Equals(CurrentProcessName) ?? false;

        private string CurrentProcessName
        {
            get
            {
                // From Android P the platform exposes the process name directly, so the activity
                // manager lookup below is needed only on older versions.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    return ProcessName;
                }
                int currentProcessPid = Process.MyPid();
                var activityManager = ActivityManager.FromContext(Context);
                // Finds this process among the running app processes by its pid; First throws if
                // no entry matches, and a null manager or list makes the result null.
                return activityManager?.RunningAppProcesses?.First(p => p.Pid == currentProcessPid).ProcessName;
            }
        }

        protected App(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            // The base call comes first so the Application is fully set up before any SDK below
            // receives it as a context.
            base.OnCreate();
            
            // Started before the rest of startup and not awaited, so the JSON warm-up runs
            // alongside the remaining initialisation.
            WarmUpNewtonsoftJsonWithProfile();
            
            // Runs near the start because Android accepts a WebView data directory suffix only
            // before the process first uses a WebView.
            SetupWebviewForCurrentProcess();

            // The container is built in every process, but the main-process block below and the
            // Mellelia call both resolve services from it.
            var container = Setup.DIContainer(DependencyRegistry.Register);
            // YandexMetrica is activated only in the main process, so secondary processes send no
            // metrica events and request no device ID.
            if (IsMainProcess)
            {
                var yandexConfig = YandexMetricaConfig.NewConfigBuilder("YOUR_APPMETRICA_API_KEY").Build();
                YandexMetrica.Activate(Context, yandexConfig);
                YandexMetrica.EnableActivityAutoTracking(this);
                YandexMetrica.RequestAppMetricaDeviceID(container.Resolve<YandexMetricaDeviceIdListener>());
            }
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q) 
            {
                // Fixes the app to the light theme on Android Q and newer, where the system can
                // otherwise switch to dark mode.
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
            }
            
            // https://docs.microsoft.com/ru-ru/appcenter/sdk/getting-started/xamarin
            AppCenter.Start("YOUR_APPCENTER_APP_SECRET",
                typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Crashes));

            // Mellelia is initialised after AppCenter.Start, once the container can resolve its
            // dependencies.
            container.Resolve<IMelleliaSdkAnalytics>().Init();

            // создание правил триггеров для EBind
            EBinding.AddTriggerRule<TextView>("Text", "TextChanged");
            // Each rule names the event that signals a change to the property, so bindings on
            // Text, SelectedItemPosition or Checked refresh when that event fires.
            EBinding.AddTriggerRule<AndroidX.AppCompat.Widget.AppCompatSpinner>("SelectedItemPosition", "ItemSelected");
            EBinding.AddTriggerRule<CompoundButton>("Checked", "CheckedChange");
            
            //https://github.com/xamarin/Essentials/blob/main/Xamarin.Essentials.Shared/WebAuthenticator.shared.cs#L22
            Platform.Init(this);

            ConfigureLottie();

            var builderGlide = new GlideBuilder();
            // Gives Glide a disk cache in the app's internal cache directory of 31457280 bytes,
            // which is 30 × 1024 × 1024, that is 30 MiB.
            builderGlide.SetDiskCache(new InternalCacheDiskCacheFactory(Application.Context, 31457280L));
            // Glide.Init has to run before the first Glide.Get call, including the one in
            // OnTrimMemory, or that call would build Glide with default settings and ignore this
            // builder.
            Bumptech.Glide.Glide.Init(Context, builderGlide);
        }

        /// <summary>
        ///     https://developer.android.com/reference/android/content/ComponentCallbacks2#TRIM_MEMORY_BACKGROUND
        ///     Дополняем события GC.Collect для освобождения памяти в случае низкого потребления памяти со стороны ОС
        /// </summary>
        public override void OnTrimMemory([GeneratedEnum] TrimMemory level)
        {
            // Moderate pressure and a hidden UI get a forced full collection, low running memory
            // and Moderate get an optimized one, and the critical levels get an optimized blocking
            // one; any other level triggers no collection here.
            switch (level)
            {
                case TrimMemory.RunningModerate:
                case TrimMemory.UiHidden:
                case TrimMemory.Background:
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                    break;
                
                case TrimMemory.RunningLow:
                case TrimMemory.Moderate:
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Optimized);
                    break;
                
                case TrimMemory.RunningCritical:
                case TrimMemory.Complete:
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Optimized, true);
                    break;
            }

            // Runs for every level, even those the switch ignores, so Glide trims its own memory
            // and bitmap caches as it decides for that level.
            Bumptech.Glide.Glide.Get(Context).OnTrimMemory(level);
            
            base.OnTrimMemory(level);
        }

        private void SetupWebviewForCurrentProcess()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
            {
                // The main process keeps the default WebView directory; each other process gets
                // one suffixed with its own name, because processes may not share a WebView data
                // directory.
                if (ProcessName != PackageName)
                {
                    WebView.SetDataDirectorySuffix(ProcessName);
                }
            }
        }

        private static void ConfigureLottie()
        {
            // The custom network fetcher is set in the global Lottie config, so every animation
            // Lottie loads from a URL goes through it.
            var config = new LottieConfig.Builder()
                .SetNetworkFetcher(new CustomLottieNetworkFetcher())
                .Build();

            Lottie.Initialize(config);
        }

        private void WarmUpNewtonsoftJsonWithProfile()
        {
            // The sample profile is deserialized on a thread-pool thread so Newtonsoft.Json builds
            // its contract for ProfileModel in advance; the result is discarded, and only the time
            // saved on the first real deserialization matters.
            Task.Run(() =>
            {
                var json =
                    "\n{'FirstName':'Ss','LastName':'Ппппр','Patronymic':null,'Email':'user1@mail.example','Phone':'76666666666','IsVirtualCard':false,'Gender':2,'Birthday':'2003-04-13T00:00:00','Region':null,'City':null,'Subscribes':[{'Id':11199,'CommunicationType':{'Id':3,'Title':'mobile_push'},'Type':{'Id':1,'Title':'Общая'},'StartDate':'2022-02-11T15:33:21.164+07:00','EndDate':null},{'Id':9474,'CommunicationType':{'Id':1,'Title':'e-mail'},'Type':{'Id':1,'Title':'Общая'},'StartDate':'2021-08-17T16:12:51.819+07:00','EndDate':null}],'Stores':[],'Addresses':[],'UserStatus':'active','ConfirmPhoneDt':'2021-04-15T14:47:05.312+0000','ClientAccountId':'546cba5b-ef6a-40fe-b22c-234173726d7c','MagentoAccountId':6003241,'PhoneConfirmation':true,'PrivacyPolicyFlag':true,'FullName':'Ss Ппппр','CashbackQrCode':'002546cba5b-ef6a-40fe-b22c-234173726d7c','LoyaltyFlag':true,'IsConfirmedSocialStatus':false,'LoyaltyId':'8052','CardNumber':null,'Cvc':null,'QrCode':null,'PointsAmount':0,'EPointsAmount':0,'MarksAmount':0,'CardStatus':0}";
                var profile = JsonConvert.DeserializeObject<ProfileModel>(json);
            }).SafeFireAndForget();
        }
    }

    /// <summary>
    /// Preserve with AllMembers keeps every method of this class; each method uses properties,
    /// events and constructors of a type so that they stay referenced, and what the event handlers
    /// and assignments do has no further use.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LinkerPleaseInclude
    {
        public void Include(ConsoleColor color)
        {
            Console.Write(string.Empty);
            Console.WriteLine(string.Empty);
            // Reading the color and setting each ForegroundColor value keeps both the getter and
            // the setter of the property referenced.
            color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.ForegroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.DarkGray;
        }

        public void Include(Button button)
        {
            button.Click += (s, e) =>
            {
                button.Text = button.Text + string.Empty;
            };
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) =>
            {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) =>
            {
                @switch.Checked = !@switch.Checked;
            };
        }

        public void Include(View view)
        {
            view.Click += (s, e) =>
            {
                view.ContentDescription = view.ContentDescription + string.Empty;
            };
            view.Touch += (s, e) =>
            {
                view.ContentDescription = view.ContentDescription + string.Empty;
            };
            // Flipping Activated references both the getter and the setter of the property.
            view.Activated = !view.Activated;
        }

        public void Include(AndroidX.AppCompat.Widget.AppCompatSpinner spinner)
        {
            // Empty handlers are enough here, because subscribing alone references each event's
            // add accessor.
            spinner.ItemSelected += (sender, args) =>
            {
            };
            
            spinner.ItemClick += (sender, args) =>
            {
            };

            spinner.ItemLongClick += (sender, args) =>
            {
            };
        }

        public void Include(TextView text)
        {
            text.AfterTextChanged += (sender, args) =>
            {
                text.Text = string.Empty + text.Text;
            };

            text.TextChanged += (sender, args) =>
            {
                text.Text = string.Empty + text.Text;
            };

            text.EditorAction += (sender, args) =>
            {
                text.Text = string.Empty + text.Text;
            };

            text.Hint = string.Empty + text.Hint;
        }
        
        public void Include(Google.Android.Material.TextField.TextInputEditText text)
        {
            text.AfterTextChanged += (sender, args) =>
            {
                text.Text = string.Empty + text.Text;
            };

            text.TextChanged += (sender, args) =>
            {
                text.Text = string.Empty + text.Text;
            };

            text.EditorAction += (sender, args) =>
            {
                text.Text = string.Empty + text.Text;
            };

            text.Hint = string.Empty + text.Hint;
        }

        public void Include(CheckedTextView text)
        {
            text.AfterTextChanged += (sender, args) =>
            {
                text.Text = string.Empty + text.Text;
            };

            text.Hint = string.Empty + text.Hint;
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) =>
            {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) =>
            {
                sb.Progress = sb.Progress + 1;
            };
        }
        
        public void Include(RadioGroup radioGroup)
        {
            radioGroup.CheckedChange += (sender, args) =>
            {
                // Passing CheckedId references the event args property as well as the Check
                // method.
                radioGroup.Check(args.CheckedId);
            };
        }
        
        public void Include(RadioButton radioButton)
        {
            radioButton.CheckedChange += (sender, args) =>
            {
                radioButton.Checked = args.IsChecked;
            };
        }
        
        public void Include(RatingBar ratingBar)
        {
            ratingBar.RatingBarChange += (sender, args) =>
            {
                ratingBar.Rating = 0 + ratingBar.Rating;
            };
        }
        
        public void Include(Activity act)
        {
            act.Title = act.Title + string.Empty;
        }

        public void Include(System.Collections.Specialized.INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // Concatenating every NotifyCollectionChangedEventArgs property references each
                // getter; the string itself is discarded.
                string str = e.Action.ToString()+e.NewItems+e.NewStartingIndex+e.OldItems+e.OldStartingIndex;
            };
        }

        public void Include(System.Windows.Input.ICommand command)
        {
            command.CanExecuteChanged += (s, e) =>
            {
                // Passing null to both CanExecute and Execute references each of the two ICommand
                // methods.
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(System.ComponentModel.INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var p = e.PropertyName;
            };
        }

        public void Include(global::Android.Animation.ValueAnimator animator)
        {
            // The parameter is replaced so that the OfArgb factory, the setters and the Update
            // event are all referenced on the new animator.
            animator = global::Android.Animation.ValueAnimator.OfArgb(0);
            animator.SetDuration(0);
            animator.SetInterpolator(null);
            animator.RepeatMode = global::Android.Animation.ValueAnimatorRepeatMode.Reverse;
            animator.Update += (s, e) => { };
            // A RepeatCount of -1 is the Android value for repeating without end, and together
            // with RepeatMode it references both setters.
            animator.RepeatCount = -1;
        }

        public void Include(Google.Android.Material.Tabs.TabLayout tabLayout)
        {
            void OnTabLayoutClick(object sender, EventArgs e){ }

            // Removing the handler before adding it references both the remove and the add
            // accessor of the Click event.
            tabLayout.Click -= OnTabLayoutClick;
            tabLayout.Click += OnTabLayoutClick;
        }

        /// <summary>
        /// InstallOn is called on a new EditText with an empty mask and a do-nothing value
        /// listener, which references the companion method and the ValueListener constructor.
        /// </summary>
        public void Include(InputMask.MaskedTextChangedListener.CompanionObject companion) =>
            companion.InstallOn(new EditText(global::Android.App.Application.Context), "",
                new InputMask.ValueListener((b, s, arg3) => { }));

        public void Include(InputMask.MaskedTextChangedListener listener)
        {
            listener.Autocomplete = false;
            listener.ValueListener = new InputMask.ValueListener((b, s, arg3) => { });
        }

        public void Include(AndroidX.RecyclerView.Widget.RecyclerView recyclerView)
        {
            var layoutManagerObject = new object();
            // The type test is there only to name RecyclerView.LayoutManager; its result is
            // discarded.
            var isLayoutManager = layoutManagerObject is AndroidX.RecyclerView.Widget.RecyclerView.LayoutManager;
            // A LinearLayoutManager is set and read back so that SetLayoutManager and
            // GetLayoutManager are both referenced.
            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(global::Android.App.Application.Context));
            var layoutManager = recyclerView.GetLayoutManager();
        }

        public void Include(Appmetrica.AppmetricaLoaderService appmetricaLoaderService)
        {
            // Creating a second instance references the service's parameterless constructor.
            var appmetricaLoaderService2 = new Appmetrica.AppmetricaLoaderService();
        }
    }
}
