/*
 * A dialog whose whole view is a ViewPager2 over plain ImageViews, each loading its view model's
 * Url. The adapter holds the same ImageItemViewModels list instance. The pager moves to
 * CurrentIndex right after the adapter is set.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Lanmerio.Android.Extensions;

namespace Lanmerio.Android.Controls.ZoomableImageSlider
{
    /// <summary>
    /// A full-screen dialog paging through the images, opened on CurrentIndex. The images and the
    /// index are set before Show.
    /// </summary>
    public class ZoomableImageSliderFragment : DialogFragment
    {
        /// <summary>
        /// Created in OnCreateView and used in OnViewCreated, which the framework calls afterwards.
        /// </summary>
        private ViewPager2 _pager;

        public List<ImageItemViewModel> ImageItemViewModels { get; } = new List<ImageItemViewModel>();

        public int CurrentIndex { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _pager = new ViewPager2(inflater.Context);
            return _pager;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The adapter is created from the list when the view is created and keeps a reference
            // to that same list.
            _pager.Adapter = new ImagesAdapter(ImageItemViewModels);
            // Passing false jumps straight to the page without a scroll animation.
            _pager.SetCurrentItem(CurrentIndex, false);
        }

        private sealed class ImagesAdapter : RecyclerView.Adapter
        {
            private readonly IReadOnlyList<ImageItemViewModel> _items;

            public ImagesAdapter(IReadOnlyList<ImageItemViewModel> items)
            {
                _items = items;
            }

            public override int ItemCount => _items.Count;

            /// <summary>
            /// Each page is a bare ImageView; the holder adds nothing beyond the view.
            /// </summary>
            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
                new ImageViewHolder(new ImageView(parent.Context));

            /// <summary>
            /// The image loads from the item's Url through the FromUrl extension.
            /// </summary>
            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) =>
                ((ImageView)holder.ItemView).FromUrl(_items[position].Url);
        }

        private sealed class ImageViewHolder : RecyclerView.ViewHolder
        {
            public ImageViewHolder(View itemView) : base(itemView)
            {
            }
        }
    }
}
