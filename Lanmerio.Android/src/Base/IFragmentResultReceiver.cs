/*
 * Receives a typed result from another fragment, keyed by the request code.
 */
namespace Lanmerio.Android.Base
{
    interface IFragmentResultReceiver<T>
    {
        void OnResult(int requestCode, T value);
    }
}
