/*
 * Dismisses a dialog only after its activity's WaitForStateAsync reports Resumed, so callers await
 * the dismissal.
 */
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Extensions;

internal static class DialogFragmentExtensions
{
    public static async Task DismissAsync(this DialogFragment @this)
    {
        await @this.Activity.WaitForStateAsync(Lifecycle.State.Resumed);
        @this.Dismiss();
    }
}
