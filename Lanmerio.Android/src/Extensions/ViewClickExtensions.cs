using System;
using Android.Views;
using AndroidX.Lifecycle;
using EBind;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Extensions
{
    public static class ViewClickExtensions
    {
        /// <summary>
        /// Calls <paramref name="handler"/> on every click of the view until the owner is destroyed.
        /// </summary>
        public static void OnClick(this View view, Action handler, ILifecycleOwner owner)
        {
            EventHandler onClick = (sender, args) => handler();
            view.Click += new DisposableDelegate<EventHandler>(onClick, h => view.Click -= h)
                .AutoDisposeOnDestroy(owner);
        }
    }
}
