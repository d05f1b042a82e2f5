/*
 * A single step of the safe entrance flow, run through Handle.
 */
namespace Lanmerio.Android.SafeEntrance
{
    interface ISafeEntranceFlowHandler
    {
        void Handle();
    }
}
