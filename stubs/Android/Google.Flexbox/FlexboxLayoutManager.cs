// Stand-in for Google.Flexbox (the Flexbox layout binding): FlexboxLayoutManager, which wraps its
// items along the main axis, so it scrolls along the cross axis only.
using System;
using Android.Content;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;

namespace Google.Flexbox
{
    /// <summary>
    /// Places no items and only reports its scroll direction, unlike the Flexbox library, which
    /// lays items out in wrapped lines.
    /// </summary>
    [Register("com/google/android/flexbox/FlexboxLayoutManager", DoNotGenerateAcw = true)]
    public class FlexboxLayoutManager : RecyclerView.LayoutManager
    {
        public FlexboxLayoutManager(Context context) : this(context, Flexbox.FlexDirection.Row)
        {
        }

        public FlexboxLayoutManager(Context context, int flexDirection)
        {
            FlexDirection = flexDirection;
        }

        public int FlexDirection { get; set; }

        public int JustifyContent { get; set; }

        bool MainAxisHorizontal => FlexDirection == Flexbox.FlexDirection.Row || FlexDirection == Flexbox.FlexDirection.RowReverse;

        public override bool CanScrollHorizontally()
        {
            return !MainAxisHorizontal;
        }

        public override bool CanScrollVertically()
        {
            return MainAxisHorizontal;
        }
    }

    public static class FlexDirection
    {
        public const int Row = 0;
        public const int RowReverse = 1;
        public const int Column = 2;
        public const int ColumnReverse = 3;
    }

    public static class JustifyContent
    {
        public const int FlexStart = 0;
        public const int FlexEnd = 1;
        public const int Center = 2;
        public const int SpaceBetween = 3;
        public const int SpaceAround = 4;
        public const int SpaceEvenly = 5;
    }
}
