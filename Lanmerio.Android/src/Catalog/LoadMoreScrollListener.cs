using System;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// Asks for more items when a scroll leaves fewer than the threshold below the last visible one.
    /// </summary>
    internal sealed class LoadMoreScrollListener : RecyclerView.OnScrollListener
    {
        private readonly LinearLayoutManager _layoutManager;
        private readonly int _threshold;
        private readonly Action _loadMore;

        public LoadMoreScrollListener(LinearLayoutManager layoutManager, int threshold, Action loadMore)
        {
            _layoutManager = layoutManager;
            _threshold = threshold;
            _loadMore = loadMore;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            if (_layoutManager.FindLastVisibleItemPosition() >= _layoutManager.ItemCount - _threshold)
            {
                _loadMore();
            }
        }
    }
}
