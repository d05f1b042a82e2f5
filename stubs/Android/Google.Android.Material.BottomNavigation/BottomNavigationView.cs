// Stand-in for Google.Android.Material.BottomNavigation (Material Components): BottomNavigationView,
// whose selected item changes when the item-selected handlers let it.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    [Register("com/google/android/material/bottomnavigation/BottomNavigationView", DoNotGenerateAcw = true)]
    public class BottomNavigationView : FrameLayout
    {
        int selectedItemId;

        public BottomNavigationView(Context context) : base(context)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        /// <summary>
        /// Selecting an item (as a tap on it does) raises NavigationItemSelected; the item becomes the
        /// selected one unless a handler sets Handled to false.
        /// </summary>
        public int SelectedItemId
        {
            get => selectedItemId;
            set
            {
                using var turn = Xamarin.Essentials.MainThread.Tap(); // the user's tap comes on the main thread
                var args = new NavigationItemSelectedEventArgs(true, null, value);
                NavigationItemSelected?.Invoke(this, args);
                if (args.Handled)
                    selectedItemId = value;
            }
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            internal NavigationItemSelectedEventArgs(bool handled, IMenuItem item, int itemId) : this(handled, item)
            {
                ItemId = itemId;
            }

            public bool Handled { get; set; }

            /// <summary>
            /// The menu item, when the view has its menu (the stand-in reads no menu resource).
            /// </summary>
            public IMenuItem Item { get; }

            /// <summary>
            /// The id of the item selected.
            /// </summary>
            public int ItemId { get; }
        }
    }
}
