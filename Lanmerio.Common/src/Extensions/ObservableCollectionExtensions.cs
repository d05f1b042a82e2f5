using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Lanmerio.Common.Extensions
{
    /// <summary>
    /// Wraps observable collections read-only and brings one into line with a target list through
    /// individual remove, insert and move calls, so every change raises its own CollectionChanged
    /// event. For [A, B, C] against target [C, A, D], B is removed, D is inserted at 2, and A is
    /// moved from 0 to 1. Equality comes from IEquatable.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        public static ReadOnlyObservableCollection<T> AsReadOnly<T>(this ObservableCollection<T> source)
        {
            return new ReadOnlyObservableCollection<T>(source);
        }

        public static void SetState<T>(this ObservableCollection<T> @this, IReadOnlyList<T> targetState)
            where T : System.IEquatable<T>
        {
            for (var currentIdx = 0; currentIdx < @this.Count; currentIdx++)
            {
                var current = @this[currentIdx];

                var existsInTarget = false;
                for (var targetIdx = 0; targetIdx < targetState.Count; targetIdx++)
                {
                    if (current.Equals(targetState[targetIdx]))
                    {
                        existsInTarget = true;
                        break;
                    }
                }

                if (!existsInTarget)
                {
                    // Decrementing after removal makes the loop re-examine the item that slid into
                    // this index.
                    @this.RemoveAt(currentIdx--);
                }
            }

            for (var targetIdx = 0; targetIdx < targetState.Count; targetIdx++)
            {
                var target = targetState[targetIdx];

                var existsInCurrent = false;
                for (var currentIdx = 0; currentIdx < @this.Count; currentIdx++)
                {
                    if (@this[currentIdx].Equals(target))
                    {
                        existsInCurrent = true;
                        break;
                    }
                }

                if (!existsInCurrent)
                {
                    // Once absent items are gone, every earlier target item is already present, so
                    // inserting at the target index puts the new item close to its final place.
                    @this.Insert(targetIdx, target);
                }
            }

            for (int currentIdx = 0; currentIdx < @this.Count; currentIdx++)
            {
                var current = @this[currentIdx];

                if (currentIdx < targetState.Count && targetState[currentIdx].Equals(current))
                {
                    continue;
                }

                for (int targetIdx = 0; targetIdx < targetState.Count; targetIdx++)
                {
                    if (currentIdx != targetIdx && targetIdx < @this.Count && !@this[targetIdx].Equals(current))
                    {
                        if (targetState[targetIdx].Equals(current))
                        {
                            // Moves the item to a target position whose current occupant differs,
                            // then steps back so the same index is checked again. For [B, A]
                            // against [A, B], B moves from 0 to 1 and the next check finds A in
                            // place.
                            @this.Move(currentIdx, targetIdx);
                            currentIdx--;
                            break;
                        }
                    }
                }
            }
        }

        public static void SubscribeToCollectionChanged<TItem>(this ObservableCollection<TItem> collection, System.Action<NotifyCollectionChangedEventArgs> action, ICollection<System.IDisposable> disposables)
        {
            // Forwards only the event args to action; the removal lambda that detaches the handler
            // is given to the wrapper, which AddTo registers in disposables.
            collection.CollectionChanged += new EBind.DisposableDelegate<NotifyCollectionChangedEventHandler>(
                (sender, e) => action(e),
                handler => collection.CollectionChanged -= handler).AddTo(disposables);
        }
    }
}
