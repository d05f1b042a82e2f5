/*
 * Converts between pixels and dp with the density from the device's real display metrics, which
 * are fetched from the window service on every call.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Lanmerio.Android.Utils
{
	public static class Util
	{
		public static int ConvertPixelsToDp(float pixelValue)
		{
			DisplayMetrics metrics = GetDisplayMetrics();
			// The cast truncates toward zero, so 5 px at density 2.0 gives 2.5 and then 2.
			return (int)(pixelValue / metrics.Density);
		}

		public static float ConvertPixelsToDp(int pixelValue)
		{
			DisplayMetrics metrics = GetDisplayMetrics();
			return pixelValue / metrics.Density;
		}

		public static int ConvertDpToPixels(float dpValue)
		{
			DisplayMetrics metrics = GetDisplayMetrics();
			// This also truncates, so 1.5 dp at density 2.75 gives 4.125 and then 4 px.
			return (int)(dpValue * metrics.Density);
		}

		public static DisplayMetrics GetDisplayMetrics()
		{
			IWindowManager? systemService = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
			DisplayMetrics metrics = new DisplayMetrics();
			systemService!.DefaultDisplay!.GetRealMetrics(metrics);
			return metrics;
		}
	}
}
