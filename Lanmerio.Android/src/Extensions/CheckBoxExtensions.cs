/*
 * Subscribes a checked-change handler on a RadioGroup or a CompoundButton and returns an
 * IDisposable that unsubscribes it, so callers can tie the handler's life to a disposal scope.
 */
using Android.Widget;
using System;

namespace Lanmerio.Android.Extensions
{
    public static class CheckBoxExtensions
    {
        public static IDisposable Checked(this RadioGroup group,
            EventHandler<RadioGroup.CheckedChangeEventArgs> action)
        {
            // The lambda removes the handler it receives from CheckedChange, so disposing undoes
            // the += below.
            var disposableHandler = new EBind.DisposableDelegate<EventHandler<RadioGroup.CheckedChangeEventArgs>>(action,
                handler => { group.CheckedChange -= handler; });

            group.CheckedChange += disposableHandler;

            return disposableHandler;
        }

        public static IDisposable Checked(this CompoundButton group,
            EventHandler<CompoundButton.CheckedChangeEventArgs> action)
        {
            var disposableHandler = new EBind.DisposableDelegate<EventHandler<CompoundButton.CheckedChangeEventArgs>>(
                action,
                handler => { group.CheckedChange -= handler; });

            group.CheckedChange += disposableHandler;

            return disposableHandler;
        }
    }
}
