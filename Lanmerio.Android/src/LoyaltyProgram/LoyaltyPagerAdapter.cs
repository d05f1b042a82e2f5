/*
 * Pages a list of HTML strings in a ViewPager, one inflated TextView per page, and keeps a circle
 * indicator's dot count in step with the list.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Text.Method;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Java.Lang;
using Lanmerio.Android.Base;
using Android.Views;
using AndroidX.Core.Text;

namespace Lanmerio.Android.LoyaltyProgram;
internal class LoyaltyPagerAdapter : PagerAdapter
{
    private readonly int _px20;
    private readonly Context _context;
    private readonly Me.Relex.CircleIndicatorLib.CircleIndicator _indicator;
    private List<string> _items;

    public LoyaltyPagerAdapter(Context context, Me.Relex.CircleIndicatorLib.CircleIndicator indicator)
    {
        _px20 = Converter.DpToPx(20);
        _context = context;
        _indicator = indicator;
        Items = new List<string>(0);
    }

    public List<string> Items
    {
        get => _items;
        set
        {
            // Null becomes an empty list, so Count and indexing never hit null. The indicator is
            // rebuilt with one dot per item and the first dot selected, then the pager reloads;
            // for example, three strings give three dots with dot 0 active.
            _items = value ?? new List<string>(0);
            _indicator.CreateIndicators(_items.Count, 0);
            NotifyDataSetChanged();
        }
    }

    public override int Count => Items.Count;

    public override bool IsViewFromObject(global::Android.Views.View view, Java.Lang.Object @object)
    {
        // The object returned by InstantiateItem is the page view itself, so a reference
        // comparison is enough.
        return view == @object;
    }

    public override Java.Lang.Object InstantiateItem(global::Android.Views.ViewGroup container, int position)
    {
        var textView = (TextView)LayoutInflater.FromContext(_context).Inflate(Resource.Layout.AppTextView, null);
        textView.TextFormatted = HtmlCompat.FromHtml(Items[position], HtmlCompat.FromHtmlModeLegacy);
        // Without this, links in the HTML would not respond to taps.
        textView.MovementMethod = LinkMovementMethod.Instance;
        container.AddView(textView);
        return textView;
    }

    public override void DestroyItem(global::Android.Views.ViewGroup container, int position, Java.Lang.Object @object)
    {
        container.RemoveView(@object as global::Android.Views.View);
    }
}
