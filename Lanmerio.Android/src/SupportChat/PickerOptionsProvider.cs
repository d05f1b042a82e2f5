/*
 * Implements IPickerOptionsProvider for Android and declares no members of its own.
 */
using Lanmerio.Common.SupportChat;

namespace Lanmerio.Android.SupportChat
{
    internal class PickerOptionsProvider : IPickerOptionsProvider
    {
    }
}
