// Stand-in for ME.Leolin.Shortcutbadger (the ShortcutBadger binding): the launcher badge count, kept.
using System;
using Android.Content;
using Android.Runtime;

namespace ME.Leolin.Shortcutbadger
{
    [Register("me/leolin/shortcutbadger/ShortcutBadger", DoNotGenerateAcw = true)]
    public static class ShortcutBadger
    {
        /// <summary>
        /// The count last applied to the app's launcher badge.
        /// </summary>
        public static int Count { get; private set; }

        public static bool ApplyCount(Context context, int badgeCount)
        {
            Count = badgeCount;
            return true;
        }
    }
}
