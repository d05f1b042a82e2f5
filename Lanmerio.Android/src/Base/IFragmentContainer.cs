/*
 * A fragment host that can post an event signalling that a screen was opened again.
 */
namespace Lanmerio.Android.Base
{
    interface IFragmentContainer
    {
        void PostRepeatedOpenEvent();
    }
}
