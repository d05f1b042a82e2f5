// Stand-in for Google.Android.Material.Tabs (Material Components): TabLayout, whose first child is
// the strip of tab views; tabs declared in the layout (TabItem) or added in code go there, and
// selecting a tab (tapping its view, or Select) tells the listeners.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Tabs
{
    [Register("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
    public class TabLayout : FrameLayout
    {
        readonly LinearLayout strip;
        readonly List<Tab> tabs = new List<Tab>();
        readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener>();
        Tab selected;

        public TabLayout(Context context) : this(context, null)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            strip = new LinearLayout(context);
            base.AddView(strip);
        }

        public int TabCount => tabs.Count;

        public int SelectedTabPosition => selected?.Position ?? -1;

        public Tab NewTab()
        {
            return new Tab(this);
        }

        /// <summary>
        /// The first tab added is selected.
        /// </summary>
        public void AddTab(Tab tab)
        {
            tab.Position = tabs.Count;
            tabs.Add(tab);
            tab.View.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent) { Weight = 1f };
            strip.AddView(tab.View);
            if (selected == null)
                SelectTab(tab);
        }

        public Tab GetTabAt(int index)
        {
            return index >= 0 && index < tabs.Count ? tabs[index] : null;
        }

        public void AddOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            if (listener != null && !listeners.Contains(listener))
                listeners.Add(listener);
        }

        public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            listeners.Remove(listener);
        }

        public void SelectTab(Tab tab)
        {
            var previous = selected;
            if (previous == tab)
            {
                foreach (var listener in listeners.ToArray())
                    listener.OnTabReselected(tab);
                return;
            }
            selected = tab;
            foreach (var listener in listeners.ToArray())
            {
                if (previous != null)
                    listener.OnTabUnselected(previous);
                if (tab != null)
                    listener.OnTabSelected(tab);
            }
        }

        /// <summary>
        /// A TabItem from the layout becomes a tab.
        /// </summary>
        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            if (child is TabItem item)
            {
                AddTab(NewTab().SetText(item.Text));
                return;
            }
            base.AddView(child, index, @params);
        }

        [Register("com/google/android/material/tabs/TabLayout$Tab", DoNotGenerateAcw = true)]
        public class Tab : Java.Lang.Object
        {
            internal Tab(TabLayout parent)
            {
                Parent = parent;
                View = new LinearLayout(parent.Context);
                View.Click += (sender, e) => Select();
            }

            public TabLayout Parent { get; }

            public LinearLayout View { get; }

            public int Position { get; internal set; } = -1;

            public string Text { get; private set; }

            public bool IsSelected => Parent.selected == this;

            /// <summary>
            /// Only stores the text, and the tab's view stays empty, unlike Material Components,
            /// whose tab view shows the text.
            /// </summary>
            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public void Select()
            {
                Parent.SelectTab(this);
            }
        }

        [Register("com/google/android/material/tabs/TabLayout$OnTabSelectedListener", "", "")]
        public interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabSelected(Tab tab);

            void OnTabUnselected(Tab tab);

            void OnTabReselected(Tab tab);
        }
    }

    [Register("com/google/android/material/tabs/TabItem", DoNotGenerateAcw = true)]
    public class TabItem : View
    {
        public TabItem(Context context) : base(context)
        {
        }

        public TabItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Text = attrs?.GetAttributeValue(LayoutInflater.AndroidNamespace, "text");
        }

        public string Text { get; set; }
    }
}
