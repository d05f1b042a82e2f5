namespace ObservableLinq
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// A keyed group whose elements can be read by index and whose changes are observable.
    /// </summary>
    public interface IObservableGrouping<out TKey, TElement> : IGrouping<TKey, TElement>, IList<TElement>, INotifyCollectionChanged
    {
    }
}
