/*
 * Wraps a Func<int, int> as a GridLayoutManager span size lookup, so the grid asks the delegate
 * how many spans each adapter position takes.
 */
using AndroidX.RecyclerView.Widget;
using System;

namespace ViewSparsedRecycler
{
    public class DelegateSpanSizeLookup : GridLayoutManager.SpanSizeLookup
    {
        private readonly Func<int, int> _spanForPositionDelegate;

        public DelegateSpanSizeLookup(Func<int, int> spanForPosition)
        {
            _spanForPositionDelegate = spanForPosition;
        }

        public override int GetSpanSize(int position)
        {
            return _spanForPositionDelegate.Invoke(position);
        }
    }
}
