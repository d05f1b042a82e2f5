/*
 * A Flexbox layout manager whose scrolling can be switched off when it is created. An axis scrolls
 * only when the base manager allows it and isScrollable is true. The flag is readonly, so passing
 * false turns scrolling off for the manager's whole life.
 */
using Android.Content;
using Google.Flexbox;

namespace Lanmerio.Android.Base
{
    public class CustomFlexibleLayoutManager : FlexboxLayoutManager
    {
        private readonly bool _isScrollable;

        public CustomFlexibleLayoutManager(
            Context context,
            int flexDirection,
            bool isScrollable
        )
            : base(
                  context,
                  flexDirection
             )
        {
            _isScrollable = isScrollable;
        }

        public override bool CanScrollVertically()
        {
            return base.CanScrollVertically() && _isScrollable;
        }

        public override bool CanScrollHorizontally()
        {
            return base.CanScrollHorizontally() && _isScrollable;
        }
    }
}
