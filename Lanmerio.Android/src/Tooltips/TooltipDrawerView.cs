using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Lanmerio.Android.Base;
using Path = Android.Graphics.Path;

namespace Lanmerio.Android.Tooltips
{
    /// <summary>
    /// Dims the screen except for a rounded cut-out over the tooltip's target view.
    /// </summary>
    [Register("lanmerio.TooltipDrawerView")]
    public class TooltipDrawerView : View
    {
        private readonly Paint _maskPaint;
        private readonly Path _maskPath = new();
        private readonly Rect _cacheRect = new();

        public TooltipDrawerView(Context context) : this(context, null)
        {
        }

        public TooltipDrawerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // 60% black, as the highlight screen dims.
            _maskPaint = new Paint(PaintFlags.AntiAlias)
            {
                Color = Color.Argb((int)(255 * 0.6f), 0, 0, 0)
            };
        }

        /// <summary>
        /// Cuts out the target's rectangle with the given corner radius. With a horizontal margin
        /// the cut-out spans this view's width less that margin (in dp) on each side instead of
        /// the target's own width. A target not on screen leaves everything dimmed.
        /// </summary>
        public void DrawOverView(View target, float roundCornerRadius, float? horizontalMarginDp)
        {
            _maskPath.Reset();

            if (target.GetGlobalVisibleRect(_cacheRect))
            {
                RectF rect = new(_cacheRect);
                if (horizontalMarginDp is { } margin)
                {
                    var marginPx = margin.DpToPx();
                    rect.Left = marginPx;
                    rect.Right = Width - marginPx;
                }

                _maskPath.AddRoundRect(rect, roundCornerRadius, roundCornerRadius, Path.Direction.Cw);
            }

            _maskPath.SetFillType(Path.FillType.InverseWinding);
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.DrawPath(_maskPath, _maskPaint);
        }
    }
}
