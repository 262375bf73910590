using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace NormeZo.Utils.Collections
{
    public static class SynchronizedObservableList
    {
        #region Creators
        public static SynchronizedObservableList<U, V> Create<U, V>(IObservableList<U> source, Func<U, V> transform)
        {
            return new SynchronizedObservableList<U, V>(source, transform);
        }

        public static SynchronizedObservableList<U, V> Create<U, V>(Func<U, V> transform)
        {
            return new SynchronizedObservableList<U, V>(transform);
        }
        #endregion
    }
    
    /// <summary>
    /// Synchronized observable list.
    /// Binds to a source observable list, transforming those results to a local value with the same index.
    /// </summary>
    public class SynchronizedObservableList<U,V> : ObservableList<V>
    {
        /// <summary>
        /// Only the latest source is followed; Attach replaces it after detaching from the previous
        /// one.
        /// </summary>
        private IObservableList<U> _source;
        private readonly Func<U,V> _transform;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizedObservableList{U, V}"/> class.
        /// </summary>
        /// <param name='transform'>
        /// A method used to transform a source type value to a local instance's value.
        /// Applied lazily.
        /// </param>
        public SynchronizedObservableList(Func<U,V> transform)
            : base()
        {
            _transform = transform;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizedObservableList{U, V}"/> class.
        /// </summary>
        /// <param name='source'>
        /// Source items.
        /// </param>
        /// <param name='transform'>
        /// A method used to transform a source type value to a local instance's value.
        /// This will be applied immediately to all the Items in a source collection.
        /// </param>
        public SynchronizedObservableList(IObservableList<U> source, Func<U,V> transform)
            : this(transform)
        {
            // Attach performs the same Replace again, so the transform runs twice per item at
            // construction.
            Replace (source.Select(t => _transform(t)));

            Attach (source);
        }
        #endregion
        #region Source Management
        /// <summary>
        /// Attach the specified observable list as a source for this one.
        /// </summary>
        /// <param name='source'>
        /// Source.
        /// </param>
        public void Attach (IObservableList<U> source)
        {
            // Detach does not clear _source, so a later Detach would unsubscribe a second time
            // with no effect.
            Detach();
            _source = source;

            // This Select runs before the null check below, so it throws for a null source.
            Replace(_source.Select(t => _transform(t)));

            if (_source != null) {
                _source.CollectionChanged += HandleCollectionChanged;
            }
        }
        
        /// <summary>
        /// Stops this instance from following changes to a source list.
        /// </summary>
        public void Detach()
        {
            if (_source != null) {
                _source.CollectionChanged -= HandleCollectionChanged;
            }
        }
        
        /// <summary>
        /// Handles the collection changed.
        /// </summary>
        /// <param name='sender'>
        /// Sender.
        /// </param>
        /// <param name='e'>
        /// E.
        /// </param>
        private void HandleCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
        {
            switch ( e.Action ) {
            // Insert a range of objects in the list
            case NotifyCollectionChangedAction.Add:               
                List<V> newItemsAdd = new List<V>();
                // The items are transformed in the source's order and inserted at the same
                // starting index, keeping positions aligned.
                foreach ( U item in e.NewItems ) { 
                    newItemsAdd.Add (_transform (item));
                }
                InsertRange (e.NewStartingIndex, newItemsAdd);
                break;
            // Remove a range of elements from the list
            case NotifyCollectionChangedAction.Remove:
                // Removal is by index and count, so this list must already match the source's
                // layout at that point.
                RemoveRange (e.OldStartingIndex, e.OldItems.Count);
                break;
            // Replace a range of elements in the list
            case NotifyCollectionChangedAction.Replace:
                for ( int i = 0; i < e.NewItems.Count; i++ ) {
                    int index = i + e.NewStartingIndex;
                    // The new value is read back from _source by index, not from e.NewItems; the
                    // source must already hold the change.
                    this[index] = _transform(_source[index]);
                }
                break;
            case NotifyCollectionChangedAction.Reset:
                // Clear disposes the current items before the whole source is transformed again.
                Clear();
                List<V> newItemsReset = new List<V>();
                foreach ( U item in _source ) {
                    newItemsReset.Add (_transform (item));
                }
                AddRange(newItemsReset);
                break;
            }
        }
        #endregion
    }
}
