/*
 * Paints a 60% black mask over its whole area with rounded holes where the given views are
 * visible. DrawOverViews rebuilds the hole path from each view's on-screen rectangle and requests
 * a redraw. OnDraw then fills that path.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Path = Android.Graphics.Path;

namespace Lanmerio.Android.Common.HighlightScreen
{
    [Register("lanmerio.HighlightDrawerView")]
    public class HighlightDrawerView : View
    {
        private Paint _maskPaint;
        private Path _maskPath;
        private readonly Rect _cacheRect = new();

        public HighlightDrawerView(Context context): base(context)
        {
            Initialize(context,  null);
        }

        // ReSharper disable once InconsistentNaming
        public HighlightDrawerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        // ReSharper disable once InconsistentNaming
        public HighlightDrawerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }

        // ReSharper disable once InconsistentNaming
        public HighlightDrawerView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context,
            attrs, defStyleAttr, defStyleRes)
        {
            Initialize(context, attrs);
        }
        
        private void Initialize(Context context, IAttributeSet attrs)
        {
            // Switches to a software layer only when the view is not hardware accelerated.
            if (!IsHardwareAccelerated)
            {
                SetLayerType(LayerType.Software, null);
            }
            
            // Alpha is (int)(255 * 0.6) = 153, so the black mask is about 60% opaque.
            _maskPaint = new Paint(PaintFlags.AntiAlias)
            {
                Color = Color.Argb((int) (255 * 0.6f), 0, 0, 0)
            };
            
            _maskPath = new Path();
        }

        public void DrawOverViews(params (View View, float Inset, float? Radius)[] views)
        {
            // The path is cleared first so holes from a previous call do not remain.
            _maskPath.Reset();

            foreach ((View view, float inset, float? radius) in views)
            {
                // Views with no visible part on screen return false here and get no hole.
                if (!view.GetGlobalVisibleRect(_cacheRect)) continue;

                RectF viewRect = new(_cacheRect);
                // A positive inset shrinks the hole on every side and a negative one grows it,
                // e.g. a 100×100 rect with inset -8 becomes 116×116.
                viewRect.Inset(inset, inset);
                // A null radius gives square corners; the same radius is used on both axes.
                _maskPath.AddRoundRect(viewRect, radius ?? 0, radius ?? 0, Path.Direction.Cw);
            }
            // Inverse winding fills everything outside the added rectangles, which turns them into
            // holes in the mask.
            _maskPath.SetFillType(Path.FillType.InverseWinding);
            this.Invalidate();
        }
        
        protected override void OnDraw(Canvas canvas)
        {
            // Skips drawing while the path does not exist yet.
            if (_maskPath != null)
            {
                canvas.DrawPath(_maskPath, _maskPaint);
            }
        }
    }
}
