/*
 * Which safe entrance screen, if any, should be shown next.
 */
namespace Lanmerio.Android.SafeEntrance
{
    public enum SafeEntranceParameter
    {
        None,
        SafeEntrancePrompt,
        EnterPinCodePage
    }
}
