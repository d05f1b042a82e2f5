/*
 * A toolbar that inflates its content either from a layout named in its XML attributes or from the
 * default toolbar layout. It then exposes a back button, a title, a trailing container and a
 * bottom line. Bind shows the back button and sets the title and line visibility from a view
 * model. SetRightSubview swaps in one custom view on the right.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Common.Views
{
    public class ToolbarView : AndroidX.AppCompat.Widget.Toolbar
    {
        private readonly AppCompatImageButton _backButton;
        private readonly TextView _toolbarTitle;
        private readonly FrameLayout _rightSubview;
        private readonly View _scrolledLineView;

        public ToolbarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Only whether a "layout" attribute without a namespace is present is checked here.
            var layoutResId = attrs.GetAttributeValue(null, "layout");
            if (layoutResId is not null)
                this.InflateFromLayoutAttribute(context, attrs);
            else
                Inflate(context, Resource.Layout.toolbar, this);

            // The required lookups expect both inflation paths to provide these ids.
            _backButton = this.RequireView<AppCompatImageButton>(Resource.Id.toolbar_back_btn);
            _toolbarTitle = this.RequireView<TextView>(Resource.Id.toolbar_title);
            _rightSubview = this.RequireView<FrameLayout>(Resource.Id.toolbar_container);
            _scrolledLineView = this.RequireView<View>(Resource.Id.toolbar_scrolled_line);

            // The right container stays hidden until SetRightSubview puts a view in it.
            _rightSubview.Visibility = ViewStates.Gone;

        }

        public void Bind(ToolbarViewModel vm)
        {
            _backButton.Visibility = ViewStates.Visible;
            _toolbarTitle.Text = vm.Title;
            // A null or empty title hides the text view rather than leaving an empty gap.
            _toolbarTitle.Visibility = string.IsNullOrEmpty(vm.Title) ? ViewStates.Gone : ViewStates.Visible;
            _scrolledLineView.Visibility = vm.ShowScrolledLine ? ViewStates.Visible : ViewStates.Gone;
        }

        public void SetRightSubview(View view)
        {
            // Earlier subviews are removed, so the container holds only the view just given.
            _rightSubview.RemoveAllViews();
            _rightSubview.AddView(view);
            _rightSubview.Visibility = ViewStates.Visible;
        }
    }
}
