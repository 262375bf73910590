using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace NormeZo.Utils.Collections
{
    /// <summary>
    /// A list that reports its changes through <see cref="INotifyCollectionChanged.CollectionChanged"/>,
    /// as <see cref="ObservableList{T}"/> does.
    /// </summary>
    public interface IObservableList<T> : IList<T>, INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> collection);

        /// <summary>
        /// Replaces all the items with the given ones, raising a single Reset.
        /// </summary>
        void Replace(IEnumerable<T> collection);

        int FindIndex(Predicate<T> match);

        void ForEach(Action<T> action);
    }
}
