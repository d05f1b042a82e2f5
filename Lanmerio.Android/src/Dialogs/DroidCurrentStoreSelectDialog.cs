/*
 * Android implementation of ICurrentStoreSelectDialog, with no members of its own.
 */
using Lanmerio.Common.Managers.Dialogs;

namespace Lanmerio.Android.Dialogs
{
    internal class DroidCurrentStoreSelectDialog : ICurrentStoreSelectDialog
    {
    }
}
