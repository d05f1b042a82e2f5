/*
 * Host-side toolbar, title, close button and back-action control for child screens;
 * CustomBackAction returns an IDisposable registration, and the soft-keyboard mode is switchable.
 */
using System;
using System.Reactive;
using Android.Views;
using AndroidX.AppCompat.Widget;

namespace Lanmerio.Android.Authorization
{
    interface IToolbarContainer
    {
        string Title { set; }

        string CloseButtonText { set; }

        View CloseButton { get; }

        Toolbar Toolbar { get; }

        IDisposable CustomBackAction(Action<Unit> action);

        void SetAdjustResizeOrPan(bool resize);
    }
}
