/*
 * Turns CollectionChanged notifications from any INotifyCollectionChanged into an observable of
 * their event args and drops the sender. Each subscription attaches its own handler and detaches
 * it on dispose.
 */
using System;
using System.Collections.Specialized;
using System.Reactive;
using System.Reactive.Linq;

namespace Lanmerio.Common.Extensions
{
    public static class RxNotifyCollectionChangedExtensions
    {
        public static IObservable<NotifyCollectionChangedEventArgs> CollectionChangedAsObservable<T>(
            this T source) where T : INotifyCollectionChanged
        {
            return Observable.FromEvent<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
                h => (sender, e) => h(e),
                h => source.CollectionChanged += h,
                h => source.CollectionChanged -= h);
        }
    }
}
