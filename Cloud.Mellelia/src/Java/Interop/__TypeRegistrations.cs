/*
 * Registers three Java package prefixes with TypeManager, each paired with a converter that turns
 * a Java class name from that package into a managed Type. Each converter builds its package's
 * mapping table in a static field on its first call, then hands that table and the class name to
 * the shared Lookup helper. Lookup finds the managed name in the table and loads it with
 * Type.GetType.
 */
using System;

namespace Java.Interop {
	internal class __TypeRegistrations {
		/// <summary>
		/// Each table stays null until its package's converter first runs, then holds that
		/// package's entries.
		/// </summary>
		static string[] package_cloud_mellelia_mobile_sdk_pushes_handler_image_mappings;
		static string[] package_org_koin_android_scope_mappings;
		static string[] package_org_koin_core_component_mappings;

		public static void RegisterPackages ()
		{
			// Prefixes and converters are listed in the same order, so the first prefix goes with
			// the first converter, and so on.
			TypeManager.RegisterPackages (new[] { "cloud/mellelia/mobile_sdk/pushes/handler/image","org/koin/android/scope","org/koin/core/component" }, new Converter<string, Type>[] {
				new Converter<string, Type> (lookup_cloud_mellelia_mobile_sdk_pushes_handler_image_package),
				new Converter<string, Type> (lookup_org_koin_android_scope_package),
				new Converter<string, Type> (lookup_org_koin_core_component_package)
			});
		}
		
		static Type? Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name with no entry in the table yields null here instead of an exception.
			if (type is null) {
				return null;
			}
			// The string overload of Type.GetType also returns null when the managed name cannot
			// be loaded.
			return Type.GetType (type);
		}

		static Type? lookup_cloud_mellelia_mobile_sdk_pushes_handler_image_package (string klass)
		{
			// Built on the first lookup in this package. Each entry reads "javaName:ManagedName",
			// and the Java "$" is dropped, so MelleliaImageLoader$Companion maps to
			// MelleliaImageLoaderCompanion.
			if (package_cloud_mellelia_mobile_sdk_pushes_handler_image_mappings == null)
				package_cloud_mellelia_mobile_sdk_pushes_handler_image_mappings = new[] {
					"cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler$Companion:Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.MelleliaImageFailureHandlerCompanion",
					"cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageLoader$Companion:Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.MelleliaImageLoaderCompanion",
				};
			return Lookup (package_cloud_mellelia_mobile_sdk_pushes_handler_image_mappings, klass);
		}

		static Type? lookup_org_koin_android_scope_package (string klass)
		{
			// This package's table has just one entry.
			if (package_org_koin_android_scope_mappings == null)
				package_org_koin_android_scope_mappings = new[] {
					"org/koin/android/scope/AndroidScopeComponent$DefaultImpls:Org.Koin.Android.Scope.AndroidScopeComponentDefaultImpls",
				};
			return Lookup (package_org_koin_android_scope_mappings, klass);
		}

		static Type? lookup_org_koin_core_component_package (string klass)
		{
			if (package_org_koin_core_component_mappings == null)
				package_org_koin_core_component_mappings = new[] {
					"org/koin/core/component/KoinComponent$DefaultImpls:Org.Koin.Core.Component.KoinComponentDefaultImpls",
					"org/koin/core/component/KoinScopeComponent$DefaultImpls:Org.Koin.Core.Component.KoinScopeComponentDefaultImpls",
				};
			return Lookup (package_org_koin_core_component_mappings, klass);
		}
	}
}
