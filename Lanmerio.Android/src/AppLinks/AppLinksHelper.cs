/*
 * Returns true only when the intent is non-null and its action is ACTION_VIEW; a null intent or
 * any other action gives false.
 */
using System;
using Android.Content;
using Android.Net;
using Android.OS;

namespace Lanmerio.Android.AppLinks
{
    public static class AppLinksHelper
    {
        public static bool IsAppLinkIntent(Intent intent)
        {
            if (intent == null)
            {
                return false;
            }

            if (intent.Action == Intent.ActionView)
            {
                return true;
            }

            return false;
        }
    }
}
