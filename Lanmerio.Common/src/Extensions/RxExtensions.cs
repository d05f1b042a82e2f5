/*
 * Collects small Rx and disposal helpers for composing observables. They register subscriptions in
 * a container and dispose them together, and run one stream after another completes. They also
 * drop items that arrive too soon after the last one that passed, observe a single property of an
 * INotifyPropertyChanged object, and prepend starting values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Linq;

namespace Lanmerio.Common.Extensions
{
    public static class RxExtensions
    {
        /// <summary>
        /// Returns the same instance, so a subscription can be created, stored and assigned in one
        /// expression.
        /// </summary>
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container)
            where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
        
        public static IObservable<TSource2> Concat<TSource, TSource2>(
            this IObservable<TSource> source, IObservable<TSource2> source2)
        {
            // IgnoreElements drops every source item, so the Select never runs and only completion
            // matters: source2 is subscribed after source completes, while an error from source
            // ends the sequence before source2 starts.
            return Observable.Concat(source.IgnoreElements().Select(_ => default(TSource2)), source2);
        }

        public static IObservable<T> Debounce<T>(this IObservable<T> source,
            TimeSpan interval)
        {
            // Captured once per call and shared by every subscription to the returned sequence;
            // starting at MinValue lets the first item pass.
            DateTime last = DateTime.MinValue;

            // An item passes only if interval has elapsed since the last passed item; with 300 ms,
            // items at 0, 100 and 350 ms pass at 0 and 350, and 100 is dropped, not delayed.
            return source
                .Where(_ => DateTime.UtcNow >= last + interval)
                .Do(_ => last = DateTime.UtcNow);
        }
        
        public static IObservable<T> Debounce<T>(this IObservable<T> source, int intervalMs = 300)
        {
            return Debounce(source, TimeSpan.FromMilliseconds(intervalMs));
        }

        public static IObservable<T> SkipFirst<T>(this IObservable<T> source)
        {
            return source.Skip(1);
        }

        public static IObservable<TProperty> OnPropertyChanges<T, TProperty>(
            this T source, Expression<Func<T, TProperty>> property)
            where T : INotifyPropertyChanged
        {
            // The body must be a plain property access such as x => x.Name; any other shape throws
            // InvalidCastException here, and a field access fails the cast on the next line.
            var memberExpression = (MemberExpression)property.Body;
            var propertyInfo = (System.Reflection.PropertyInfo)memberExpression.Member;
            var propertyName = propertyInfo.Name;

            // Each subscription attaches its own handler and detaches it on dispose; the value is
            // read by reflection when the event fires, so no initial value is emitted.
            return Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                    h => source.PropertyChanged += h,
                    h => source.PropertyChanged -= h)
                .Where(e => e.EventArgs.PropertyName == propertyName)
                .Select(_ => (TProperty)propertyInfo.GetValue(source));
        }

        public static IObservable<T> StartWithIf<T>(this IObservable<T> observable, bool condition, params T[] values)
        {
            // When condition is false, values are ignored and the source is returned unchanged.
            return condition ? observable.StartWith(values) : observable;
        }
        
        public static void DisposeAll(this IEnumerable<IDisposable> disposables)
        {
            foreach (var disposable in disposables)
            {
                // Null entries are skipped.
                disposable?.Dispose();
            }
        }

        public static IObservable<T> StartWithDefault<T>(this IObservable<T> observable)
        {
            // Emits a single default(T), which is null for reference types and zero for numbers,
            // before the source items.
            return observable.StartWith(new T[] {default(T)});
        }

        /// <summary>
        /// Emits the given current value before any source item.
        /// </summary>
        public static IObservable<T> StartWithDefault<T>(this IObservable<T> observable, T value)
        {
            return observable.StartWith(value);
        }
    }
}
