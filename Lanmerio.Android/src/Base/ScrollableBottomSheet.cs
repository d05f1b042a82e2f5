/*
 * Wraps whatever view the base bottom sheet inflates in a NestedScrollView so tall content can
 * scroll, and exposes that wrapper to subclasses through ScrollView once OnCreateView has run.
 */
using Android.OS;
using Android.Views;
using AndroidX.Core.Widget;

namespace Lanmerio.Android.Base
{
    public abstract class ScrollableBottomSheet : BaseBottomSheetDialogFragment
    {
        protected NestedScrollView ScrollView { get; private set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var content = base.OnCreateView(inflater, container, savedInstanceState);
            var nestedScrollView = new NestedScrollView(RequireContext());
            nestedScrollView.AddView(content);
            ScrollView = nestedScrollView;
            return nestedScrollView;
        }
    }
}
