/*
 * Registers the Android app's platform services, dialogs, navigation overrides and every concrete
 * fragment class in this assembly with a DryIoc container. Most services are singletons, a few are
 * explicitly transient, and some set no reuse and so take the container's default. Each fragment
 * gets two registrations: one keyed by Java class name under the Fragment service, which
 * DIFragmentFactory looks up, and one under its own type.
 */
using System;
using System.Linq;
using Lanmerio.Android.Analytics.MelleliaSdk;
using Lanmerio.Android.AppAnalytics.Appmetrica;
using Lanmerio.Common.Analytics.MelleliaSdk;
using Lanmerio.Common.Analytics.YandexAppMetrica;
using Lanmerio.Android.AppAnalytics.YandexMetrica;
using AndroidX.Fragment.App;
using Lanmerio.Android.Common;
using Lanmerio.Android.Deeplinks;
using Lanmerio.Common.Common;
using Lanmerio.Common.Managers.Dialogs;
using Lanmerio.Android.Dialogs;
using Lanmerio.Android.Base;
using Lanmerio.Android.Authorization;
using Lanmerio.Android.Navigation;
using Lanmerio.Android.Ecom.PriceChecker;
using Lanmerio.Android.NewYearGame;
using Lanmerio.Android.Promotions.ExtraPromotions;
using Lanmerio.Android.Firebase;
using Lanmerio.Android.HardUpdate;
using Lanmerio.Android.PushNotifications;
using Lanmerio.Android.Sms;
using Lanmerio.Android.SupportChat;
using Lanmerio.Android.SafeEntrance;
using Lanmerio.Android.Profile.SocialStatus;
using Lanmerio.Common.LanmerioPay.Services;
using Lanmerio.Common.SafeEntrance.Managers;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;
using Lanmerio.Common.Pilot.Managers;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.Orders.Services;
using Lanmerio.Common.SupportChat;
using Lanmerio.Android.LanmerioPay.Services;
using Lanmerio.Android.Common.Network;
using Lanmerio.Android.Profile.Orders.Services;
using Lanmerio.Android.Authorization.Managers;
using Lanmerio.Android.Cashback.Wallet;
using Lanmerio.Android.Pilot;
using Lanmerio.Common.Cashback.Wallet;
using DryIoc;

namespace Lanmerio.Android.DependencyInjection
{
	internal static class DependencyRegistry
	{
		public static void Register(IRegistrator registrator)
		{
			RegisterAllFragments(registrator);

			registrator.Register<IMelleliaPlatformSdk, MelleliaAndroidSdk>(Reuse.Singleton);
			registrator.Register<IMetricaPlatformSdk, YandexMetricaAndroidSdk>(Reuse.Singleton);
			registrator.Register<YandexMetricaDeviceIdListener>(Reuse.Singleton);

			// No reuse is given here, so the container's default reuse applies to the factory.
			registrator.Register<FragmentFactory, DIFragmentFactory>();

			registrator.Register<ActivityCallbackResponder>(Reuse.Singleton);

			registrator.Register<IDeviceService, AndroidDeviceService>(Reuse.Singleton);

			registrator.Register<IAppAvailabilityService, AndroidAppAvailabilityService>(Reuse.Singleton);

			registrator.Register<IInfoMessageService, DroidInfoMessageService>(Reuse.Singleton);

			registrator.Register<ICurrentStoreSelectDialog, DroidCurrentStoreSelectDialog>(Reuse.Singleton);

			registrator.Register<IModificationsDialogService, ModificationsDialogService>(Reuse.Singleton);

			registrator.Register<IRestartService, DroidRestartService>(Reuse.Singleton);

			registrator.Register<IDeeplinkManager, DeeplinkManager>(Reuse.Singleton);

			// Registered without reuse, unlike the singletons around it, so it follows the
			// container's default.
			registrator.Register<DroidPopupQueue>();

			// Four implementations are added under one unkeyed service, so they resolve together
			// as a collection, and resolving a single INavigationOverride would find several.
			registrator.Register<INavigationOverride, AuthorizationNavigationOverride>();
			registrator.Register<INavigationOverride, SelfScanNavigationOverride>();

			registrator.Register<INavigationOverride, SocialStatusNavigationOverride>();
			registrator.Register<INavigationOverride, GameNavigationOverride>();

			registrator.Register<ILocationPermissionManager, DefaultLocationPermissionManager>(Reuse.Singleton);

			registrator.Register<IWalletPassManager, WalletPassManager>(Reuse.Singleton);

			registrator.Register<AndroidNotificationService>(Reuse.Singleton);
			// RegisterMany exposes the class under its implemented service types and under itself,
			// all backed by one singleton, so each of those types yields the same instance.
			registrator.RegisterMany<NavigationService>(Reuse.Singleton);

			registrator.RegisterMany<FirebaseAnalyticsService>(Reuse.Singleton);

			registrator.RegisterMany<HardUpdateManager>(Reuse.Singleton);

			registrator.RegisterMany<ExtraPromotionService>(Reuse.Singleton);

			registrator.RegisterMany<AndroidSafeEntranceStateObserver>(Reuse.Singleton);

			registrator.Register<IBiometryManager, AndroidBiometricService>();

			registrator.Register<ILoginManager, LoginManager>(Reuse.Singleton);

			registrator.Register<IPilotManager, PilotManager>(Reuse.Singleton);

			// Transient gives a fresh instance on every resolve, as do the next three
			// registrations.
			registrator.Register<ILanmerioPayDialogManager, LanmerioPayDialogManager>(Reuse.Transient);

			registrator.Register<ICancelOrderManager, CancelOrderManager>(Reuse.Transient);

			registrator.Register<IHttpMessageHandler, LanmerioMessageHandler>(Reuse.Transient);

			registrator.Register<IPickerOptionsProvider, PickerOptionsProvider>(Reuse.Transient);
			registrator.RegisterMany<GmsDroidSmsRetriever>(Reuse.Singleton);
		}

		/// <summary>
		/// Only this assembly is scanned, so fragments from other assemblies get no keyed entry and
		/// DIFragmentFactory falls back to the default factory for them.
		/// </summary>
		private static void RegisterAllFragments(IRegistrator registrator)
		{
			Type androidFragmentType = typeof(Fragment);

			// The filter keeps only concrete Fragment subclasses, because the container can't
			// construct abstract classes.
			var fragmentsTypes = typeof(DependencyRegistry).Assembly.GetTypes()
				.Where(type => type.IsClass && !type.IsAbstract && androidFragmentType.IsAssignableFrom(type));

			foreach (Type t in fragmentsTypes)
			{
				// The key is the Java class name that Android passes to
				// FragmentFactory.Instantiate, so the keyed lookup there finds this entry.
				registrator.Register(androidFragmentType, t, serviceKey: Java.Lang.Class.FromType(t).Name);
				// This second, unkeyed registration lets the fragment be resolved by its own type,
				// and it is a separate factory from the keyed one.
				registrator.Register(t);
			}
		}
	}
}
