// Stand-in for EBind's DisposableDelegate<TDelegate> (the package is not served here): a handler
// that is subscribed with += through its implicit conversion, and unsubscribed when disposed.
using System;
using System.Threading;

namespace EBind
{
    public sealed class DisposableDelegate<TDelegate> : IDisposable
        where TDelegate : Delegate
    {
        private readonly TDelegate _handler;
        private Action<TDelegate> _unsubscribe;

        /// <param name="handler">The handler that is added to the event.</param>
        /// <param name="unsubscribe">Removes that same handler, e.g. <c>h => evt -= h</c>.</param>
        public DisposableDelegate(TDelegate handler, Action<TDelegate> unsubscribe)
        {
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
            _unsubscribe = unsubscribe ?? throw new ArgumentNullException(nameof(unsubscribe));
        }

        /// <summary>
        /// Always gives the same delegate instance, so the one added with += is the one that
        /// Dispose removes.
        /// </summary>
        public static implicit operator TDelegate(DisposableDelegate<TDelegate> disposableDelegate)
        {
            return disposableDelegate._handler;
        }

        /// <summary>
        /// Unsubscribes the handler once; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            Interlocked.Exchange(ref _unsubscribe, null)?.Invoke(_handler);
        }
    }
}
