using System;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    /// <summary>
    /// Marks a screen that shows the camera scanner; ScannerFragmentListener puts the window in
    /// scanner (full-screen) mode while such a screen is started.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ScannerFragmentAttribute : Attribute
    {
    }
}
