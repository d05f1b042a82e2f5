/*
 * Builds a custom snackbar shown at the top of the screen. Make finds a host parent, inflates the
 * message and an optional icon into a LanmerioSnackbarView, and wraps that view in a
 * BaseTransientBottomBar subclass. The bar's layout params are then switched to top gravity with
 * the requested top margin and wrap-content height. The content view's own constructor inflates
 * and exposes the label and icon that Make fills in.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.Content;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Helpers;
using Lanmerio.Common.Common;
using Google.Android.Material.Snackbar;

namespace Lanmerio.Android.Controls;

public class LanmerioSnackbar : BaseTransientBottomBar
{
    /// <summary>
    /// Constructor used by the Java bridge when it wraps an existing Java object.
    /// </summary>
    public LanmerioSnackbar(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

    /// <summary>
    /// Private, so instances come only from Make.
    /// </summary>
    private LanmerioSnackbar(ViewGroup parent, LanmerioSnackbarView content) : base(parent, content, new LanmerioSnackbarContentViewCallback(content))
    {
        Init(parent);
    }

    private void Init(ViewGroup parent)
    {
        // The outer snackbar frame is made transparent and unpadded, so only the inflated
        // content's styling shows.
        View.SetBackgroundColor(new global::Android.Graphics.Color(ContextCompat.GetColor(parent.Context, global::Android.Resource.Color.Transparent)));
        View.SetPadding(0, 0, 0, 0);
    }

    public static LanmerioSnackbar Make(ViewGroup parent, string message, SnackbarImage image, int topMargin)
    {
        // Walks up to a CoordinatorLayout or the content FrameLayout, failing if neither exists.
        // The bar is attached to the parent found, not to the given view.
        var parentView = FindSuitableParent(parent) ?? throw new Java.Lang.IllegalArgumentException("No suitable parent found from the given view. Please provide a valid view.");

        // Inflated against the given view, not the parent found above, and not attached. If the
        // layout root is not a LanmerioSnackbarView, the cast yields null and the next line
        // throws.
        var content = LayoutInflater.From(parent.Context)!.Inflate(Resource.Layout.snackbar, parent, false) as LanmerioSnackbarView;

        content!.MessageLabel.Text = message;

        content.IconImage.SetVisibility(image is not SnackbarImage.None);

        if (image is not SnackbarImage.None)
        {
            // SnackbarImage.None skips the lookup, so GetImageId is only asked for an actual
            // image.
            content.IconImage.SetImageResource(SnackbarImageHelper.GetImageId(image));
        }

        var snackbar = new LanmerioSnackbar(parentView, content);

        var view = snackbar.View;
        var viewLayoutParams = view.LayoutParameters;
        // Only these two parent kinds get top gravity and the margin. Any other layout params keep
        // their default position but still get wrap-content height.
        if (view.LayoutParameters is CoordinatorLayout.LayoutParams layoutParams)
        {
            layoutParams.Gravity = (int)GravityFlags.Top;
            layoutParams.TopMargin = topMargin;
        }
        else if (view.LayoutParameters is FrameLayout.LayoutParams flayoutParams)
        {
            flayoutParams.Gravity = GravityFlags.Top;
            flayoutParams.TopMargin = topMargin;
        }

        viewLayoutParams.Height = ViewGroup.LayoutParams.WrapContent;
        // Reassigning LayoutParameters makes the view pick up the changed values.
        view.LayoutParameters = viewLayoutParams;

        return snackbar;
    }

    /// <summary>
    /// Walks up from the given view. A CoordinatorLayout is returned at once, and the window's
    /// content FrameLayout is returned next. Otherwise the last other FrameLayout seen, the one
    /// closest to the root, is kept as the fallback, and null is returned if there is none.
    /// </summary>
    private static ViewGroup FindSuitableParent(ViewGroup view)
    {
        var parent = view;
        ViewGroup fallback = null;
        do
        {
            if (parent is CoordinatorLayout) return parent;
            else if (parent is FrameLayout)
            {
                if (parent.Id == global::Android.Resource.Id.Content)
                {
                    return parent;
                }
                else
                {
                    fallback = parent;
                }
            }

            // A null starting view leaves parent null, so the loop ends and null is returned.
            if (parent != null)
            {
                var p = parent.Parent;
                parent = p as ViewGroup;
            }
        }
        while (parent != null);

        // If we reach here then we didn't find a CoordinatorLayout or a suitable FrameLayout.
        return fallback;
    }
}

/// <summary>
/// Registered under a fixed Java name so layout XML can refer to this class.
/// </summary>
[Register("lanmerio.LanmerioSnackbarView")]
public class LanmerioSnackbarView : ConstraintLayout
{
    /// <summary>
    /// Constructor used by the Java bridge when it wraps an existing Java object.
    /// </summary>
    protected LanmerioSnackbarView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

    public LanmerioSnackbarView(Context context) : this(context, null) { }

    public LanmerioSnackbarView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

    /// <summary>
    /// All public constructors end here. Inflating with attachToRoot true places the snackbar_view
    /// children inside this layout before the two views are looked up.
    /// </summary>
    public LanmerioSnackbarView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
        LayoutInflater.From(context)!.Inflate(Resource.Layout.snackbar_view, this, true);

        var messageLabel = FindViewById<TextView>(Resource.Id.snackbarMessageLabel);
        var iconImage = FindViewById<ImageView>(Resource.Id.snackbarIconImage);

        MessageLabel = messageLabel;
        IconImage = iconImage;
    }

    public TextView MessageLabel { get; }
    public ImageView IconImage { get; }

    /// <summary>
    /// Reports false, so children may draw into the padding area.
    /// </summary>
    public override bool ClipToPadding => false;
}
