/*
 * Fragment helpers. One demands a target fragment; the others reach the parent fragment manager
 * only after the activity is resumed.
 */
using System;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Extensions
{
    public static class FragmentExtensions
    {
        public static Fragment RequireTargetFragment(this Fragment fragment)
        {
            var targetFragment = fragment.TargetFragment;
            // Throws with the fragment's type name instead of returning null.
            return targetFragment ?? throw new InvalidOperationException("No target fragment found on " + fragment.GetType().Name);
        }

        public static async Task<FragmentManager> GetParentFragmentManagerAsync(this Fragment @this)
        {
            // The wait comes first, so the back-stack pops below run only once the activity
            // reaches Resumed.
            await @this.Activity.WaitForStateAsync(Lifecycle.State.Resumed);
            return @this.ParentFragmentManager;
        }

        public static async Task PopBackStackAsync(this Fragment @this) =>
            (await @this.GetParentFragmentManagerAsync()).PopBackStack();
        
        /// <summary>
        /// Name and flags pass straight to FragmentManager.PopBackStack, so flags such as the
        /// inclusive one apply as usual.
        /// </summary>
        public static async Task PopBackStackAsync(this Fragment @this, string name, int flags) =>
            (await @this.GetParentFragmentManagerAsync()).PopBackStack(name, flags);
    }
}
