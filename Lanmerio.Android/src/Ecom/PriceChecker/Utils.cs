/*
 * Holds price-checker helpers. They format a price as currency in a Russian culture with a dot as
 * the decimal separator, map the app's barcode types to ZXing formats, and switch an activity's
 * window between the scanner full-screen look and the normal look. SetFlags and RestoreFlags work
 * as a pair. RestoreFlags sets fixed light-bar flags and resource colors rather than bringing back
 * the values SetFlags replaced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.AppCompat.App;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Helpers;
using Com.Google.Zxing;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;
using BarcodeType = Lanmerio.Common.Ecom.PriceChecker.BarcodeType;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    public static class Utils
    {
        /// <summary>
        /// Created on first use by Culture and reused afterwards.
        /// </summary>
        private static CultureInfo s_ruCulture;

        private static CultureInfo Culture
        {
            get
            {
                if (s_ruCulture != null)
                    return s_ruCulture;

                s_ruCulture = CultureInfo.CreateSpecificCulture("ru-RU");
                // Only the currency decimal separator changes, since that is the one the C format
                // uses; group separator and currency symbol stay as ru-RU defines them.
                s_ruCulture.NumberFormat.CurrencyDecimalSeparator = ".";

                return s_ruCulture;
            }
        }

        public static string GetPrice(this double price)
        {
            // Rounds to two decimals: 1234.5 gives the digits 1 234.50, grouped by the culture's
            // separator, with the currency symbol placed as ru-RU places it.
            return price.ToString("C2", Culture);
        }

        /// <summary>
        /// Unmatched types are skipped, so the result can be shorter than the input. Duplicates are
        /// kept, and an empty array yields an empty one. For example, { Ean13, QrCode } becomes {
        /// Ean13, QrCode } in the same order.
        /// </summary>
        public static BarcodeFormat[] Convert(this BarcodeType[] barcodeTypes)
        {
            var barcodeFormats = new List<BarcodeFormat>();
            foreach (var barcodeType in barcodeTypes)
            {
                switch (barcodeType)
                {
                    case BarcodeType.Ean8:
                        barcodeFormats.Add(BarcodeFormat.Ean8);
                        break;
                    case BarcodeType.Ean13:
                        barcodeFormats.Add(BarcodeFormat.Ean13);
                        break;
                    case BarcodeType.QrCode:
                        barcodeFormats.Add(BarcodeFormat.QrCode);
                        break;
                }
            }

            return barcodeFormats.ToArray();
        }

        /// <summary>
        /// Does nothing when the activity is not an AppCompatActivity, including when it is null.
        /// </summary>
        public static void SetFlags(global::Android.App.Activity activity)
        {
            if (activity is AppCompatActivity appCompatActivity)
            {
                appCompatActivity.SupportActionBar?.Hide();
                var window = appCompatActivity.Window;
                var decorView = window.DecorView;
                var flags = (int)decorView.SystemUiVisibility;
                // Lets content lay out behind the status bar, with stable insets so the layout
                // does not shift when the bars change.
                flags = flags | (int)(SystemUiFlags.LayoutStable |
                                      SystemUiFlags.LayoutFullscreen);
                // Clearing both light flags makes the system bar icons draw light, to suit the
                // transparent status bar and black navigation bar set below.
                flags = flags & ~(int)SystemUiFlags.LightStatusBar;
                flags = flags & ~(int)SystemUiFlags.LightNavigationBar;
                decorView.SystemUiVisibility = (StatusBarVisibility)flags;
                window.SetStatusBarColor(global::Android.Graphics.Color.Transparent);
                window.SetNavigationBarColor(global::Android.Graphics.Color.Black);
            }
        }

        public static void RestoreFlags(global::Android.App.Activity activity)
        {
            if (activity is AppCompatActivity appCompatActivity)
            {
                appCompatActivity.SupportActionBar?.Show();
                var window = appCompatActivity.Window;
                var decorView = window.DecorView;
                var flags = (int)decorView.SystemUiVisibility;
                // Removes the full-screen layout flags so content sits below the status bar again;
                // any other bits already set in SystemUiVisibility are kept.
                flags = flags & ~(int)(SystemUiFlags.LayoutStable |
                                       SystemUiFlags.LayoutFullscreen);
                
                // Light flags are set unconditionally, giving dark icons whatever the state was
                // before SetFlags ran.
                flags = flags | (int)(SystemUiFlags.LightStatusBar |
                                      SystemUiFlags.LightNavigationBar);

                decorView.SystemUiVisibility = (StatusBarVisibility)flags;

                // Colors are read from app resources, not from values saved before SetFlags.
                var statusBarColor = ColorHelper.FromId(activity, Resource.Color.colorStatusBar);
                var navigationBarColor = ColorHelper.FromId(activity, Resource.Color.colorNavigationBar);
                window.SetStatusBarColor(statusBarColor);
                window.SetNavigationBarColor(navigationBarColor);
            }
        }
    }
}
