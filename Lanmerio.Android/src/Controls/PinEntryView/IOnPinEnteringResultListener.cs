/*
 * Called with the string produced when PIN entry finishes.
 */
namespace Lanmerio.Android.Controls.PinEntryView
{
    interface IOnPinEnteringResultListener
    {
        void OnResult(string result);
    }
}
