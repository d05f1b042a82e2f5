/*
 * Turns RecyclerView data-observer callbacks into .NET events, raising each with the watched
 * adapter as sender. ConcatAdapter creates one of these per child and subscribes to its events.
 * Each callback builds a small argument object holding the positions and counts it received and
 * raises the matching event, or does nothing if no handler is attached.
 */
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using System;

namespace ViewSparsedRecycler
{
    internal class EventAdapterDataObserver : RecyclerView.AdapterDataObserver
    {
        /// <summary>
        /// Passed as the sender of every event instead of the observer, so handlers can tell which
        /// adapter changed.
        /// </summary>
        private readonly RecyclerView.Adapter _adapter;

        public EventAdapterDataObserver(RecyclerView.Adapter adapter)
        {
            _adapter = adapter;
        }

        public event EventHandler Changed;
        public event EventHandler<ItemRangeChangedEventArgs> ItemRangeChanged;
        public event EventHandler<ItemRangeInsertedEventArgs> ItemRangeInserted;
        public event EventHandler<ItemRangeMovedEventArgs> ItemRangeMoved;
        public event EventHandler<ItemRangeRemovedEventArgs> ItemRangeRemoved;

        public override void OnChanged()
        {
            Changed?.Invoke(_adapter, EventArgs.Empty);
        }

        /// <summary>
        /// The overload without a payload raises the same event with Payload left null, so handlers
        /// deal with a single argument type.
        /// </summary>
        public override void OnItemRangeChanged(int positionStart, int itemCount)
        {
            ItemRangeChanged?.Invoke(_adapter, new ItemRangeChangedEventArgs
            {
                PositionStart = positionStart,
                ItemCount = itemCount
            });
        }

        public override void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload)
        {
            ItemRangeChanged?.Invoke(_adapter, new ItemRangeChangedEventArgs
            {
                PositionStart = positionStart,
                ItemCount = itemCount,
                Payload = payload
            });
        }

        public override void OnItemRangeInserted(int positionStart, int itemCount)
        {
            ItemRangeInserted?.Invoke(_adapter, new ItemRangeInsertedEventArgs
            {
                PositionStart = positionStart,
                ItemCount = itemCount
            });
        }

        /// <summary>
        /// The item count is carried in the arguments along with both positions.
        /// </summary>
        public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
        {
            ItemRangeMoved?.Invoke(_adapter, new ItemRangeMovedEventArgs
            {
                FromPosition = fromPosition,
                ToPosition = toPosition,
                ItemCount = itemCount
            });
        }

        public override void OnItemRangeRemoved(int positionStart, int itemCount)
        {
            ItemRangeRemoved?.Invoke(_adapter, new ItemRangeRemovedEventArgs
            {
                PositionStart = positionStart,
                ItemCount = itemCount
            });
        }

        /// <summary>
        /// Plain mutable holders filled by the callbacks above, one type per kind of range event.
        /// </summary>
        public class ItemRangeChangedEventArgs
        {
            public int ItemCount { get; set; }
            public Java.Lang.Object Payload { get; set; }
            public int PositionStart { get; set; }
        }

        public class ItemRangeInsertedEventArgs
        {
            public int ItemCount { get; set; }
            public int PositionStart { get; set; }
        }

        public class ItemRangeMovedEventArgs
        {
            public int FromPosition { get; set; }
            public int ItemCount { get; set; }
            public int ToPosition { get; set; }
        }

        public class ItemRangeRemovedEventArgs
        {
            public int ItemCount { get; set; }
            public int PositionStart { get; set; }
        }
    }
}
