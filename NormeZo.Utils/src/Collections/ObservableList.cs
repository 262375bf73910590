using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;

namespace NormeZo.Utils.Collections
{
    /// <summary>
    /// Implements an observable List object that reports when internal
    /// data structures have been updated.
    /// </summary>
    public class ObservableList<T> : List<T>, IObservableList<T>
    {
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableList{T}"/> class.
        /// </summary>
        public ObservableList()
            : base()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableList{T}"/> class.
        /// </summary>
        /// <param name='collection'>
        /// A collection of items that we want to watch for transforming.
        /// </param>
        public ObservableList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableList{T}"/> class.
        /// </summary>
        /// <param name='capacity'>
        /// Capacity.
        /// </param>
        public ObservableList(int capacity)
            : base(capacity)
        {
        }
        #endregion
        #region observable list methods
        /// <summary>
        /// These methods use new, not override, so calls made through a List&lt;T&gt; reference
        /// bypass the notifications.
        /// </summary>
        public void Add (T item)
        {
            // The index is taken before adding, so it is the new item's position. For example,
            // with Count at 3, the item lands at index 3.
            int index = Count;

            base.Add(item);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index);
            OnCollectionChanged(eventArgs);
        }

        public void AddRange (IEnumerable<T> collection)
        {
            int index = Count;
            
            // The collection is copied once up front, so a one-shot sequence is read only once.
            collection = new List<T>(collection);
            base.AddRange(collection);
            
            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(collection), index);
            OnCollectionChanged(eventArgs);
        }

        public void Clear ()
        {
            // Items are disposed before they are cleared, and Reset carries no old items, so
            // nothing is disposed twice.
            DisposeItems(this);
            base.Clear();

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }

        public bool Exists (Predicate<T> match)
        {
            return base.Exists(match);
        }

        public int FindIndex (int startIndex, Predicate<T> match)
        {
            return base.FindIndex (startIndex, match);
        }

        public int FindIndex (Predicate<T> match)
        {
            return base.FindIndex(match);
        }

        public int FindIndex (int startIndex, int count, Predicate<T> match)
        {
            return base.FindIndex (startIndex, count, match);
        }
        
        public void Insert (int index, T item)
        {
            base.Insert(index, item);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index);
            OnCollectionChanged(eventArgs);
        }
        
        public void InsertRange (int index, IEnumerable<T> collection)
        {
            collection = new List<T>(collection);
            base.InsertRange(index, collection);
            
            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(collection), index);
            OnCollectionChanged(eventArgs);
        }
        
        public void Remove (object value)
        {
            // When the value is absent, nothing is removed and no event is raised.
            int index = base.IndexOf((T)value);
            if (index < 0) {
                return;
            }
            
            base.Remove((T)value);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, index);
            OnCollectionChanged(eventArgs);
        }
        
        public bool Remove (T item)
        {
            int index = base.IndexOf(item);

            // The event fires only when the item was removed, and OnCollectionChanged then disposes
            // it.
            bool ret = base.Remove(item);
            if (!ret) {
                return ret;
            }
            
            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
            OnCollectionChanged(eventArgs);

            return ret;
        }
        
        public void RemoveAll (Predicate<T> match)
        {
            // The matches are captured before removal, because afterwards their positions can no
            // longer be looked up.
            List<T> backup = base.FindAll(match);
            // A range Remove event needs one contiguous block; for scattered matches a Reset is
            // raised instead.
            int index = FindBackupIndex(backup);

            int changeCount = base.RemoveAll(match);
            
            if (changeCount > 0) {
                if (index >= 0) {
                    // Notify remove if index is found
                    NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, backup, index);
                    OnCollectionChanged(eventArgs);
                } else {
                    NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                    OnCollectionChanged(eventArgs);
                    DisposeItems(backup);
                }
            }
        }
        
        public void RemoveAt (int index)
        {
            // The old item is read before removal, so the Remove event can carry it and it can
            // then be disposed.
            T item = this[index];
            base.RemoveAt(index);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
            OnCollectionChanged(eventArgs);
        }
        
        public void RemoveRange (int index, int count)
        {
            // The range is copied first, so the removed items can travel in the event and be
            // disposed after it.
            List<T> backup = GetRange (index, count);
            base.RemoveRange(index, count);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, backup, index);
            OnCollectionChanged(eventArgs);
        }
          
        public void Replace(IEnumerable<T> collection)
        {
            // Old items are disposed and the new ones added before the single Reset, so listeners
            // see one change.
            DisposeItems(this);
            base.Clear();
            base.AddRange(collection);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }
        
        /// <summary>
        /// This hides the base indexer; writes through a List&lt;T&gt; or IList&lt;T&gt; reference
        /// raise no event.
        /// </summary>
        public new T this [int index]
        {
            get { return base[index]; }
            set
            {
                T item = base[index];
                base[index] = value;
                
                // The replaced item is passed as OldItems, so OnCollectionChanged disposes it once
                // listeners have run, unless it was put back into its own slot.
                NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, item, index);
                OnCollectionChanged(eventArgs);
            }
        }
        
        public void Reverse()
        {
            base.Reverse ();
            
            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }
        
        public void Reverse (int index, int count)
        {
            base.Reverse(index, count);
            
            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }
        
        public void Sort()
        {
            base.Sort();            
            
            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }
        
        public void Sort (IComparer<T> comparer)
        {
            base.Sort(comparer);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }
        
        public void Sort (Comparison<T> comparison)
        {
            base.Sort(comparison);
            
            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }
        
        public void Sort (int index, int count, IComparer<T> comparer)
        {
            base.Sort(index, count, comparer);

            NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }
        
        /// <summary>
        /// Raise CollectionChanged event to any listeners.
        /// Properties/methods modifying this ObservableCollection will raise
        /// a collection changed event through this virtual method.
        /// </summary>
        /// <see cref="INotifyCollectionChanged.CollectionChanged"/>
        /// <param name="e"> Arguments of the event being raised.</param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null) {
                try {
                    // Some listeners reject range events with NotSupportedException; they are then
                    // sent a Reset instead. If a listener also rejects Reset, the exception is
                    // passed on.
                    CollectionChanged (this, e);
                } catch (NotSupportedException) {
                    if (e.Action == NotifyCollectionChangedAction.Reset) {
                        throw;
                    }
                    NotifyCollectionChangedEventArgs eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                    OnCollectionChanged(eventArgs);
                }
            }

            // Disposal runs after the listeners, so handlers can still read the removed items.
            // Only items that have left the list are disposed.
            if (e.Action == NotifyCollectionChangedAction.Remove || (e.Action == NotifyCollectionChangedAction.Replace && !ReferenceEquals(e.OldItems[0], e.NewItems[0]))) {
                DisposeItems(e.OldItems);
            }
        }
        
        /// <summary>
        /// An implementation of IDisposable is disposed of here.
        /// </summary>
        /// <param name='list'>
        /// List of objects, each of which may or may not be IDisposable.
        /// </param>
        private void DisposeItems(IList list)
        {
            if (list != null) {
                // The foreach casts each element to T, so the list must hold only T values.
                foreach ( T item in list ) {
                    var disposable = item as IDisposable;
                    if ( disposable  != null ) {
                        disposable.Dispose();
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds the first index of the items in the backup collection.
        /// </summary>
        /// <returns>The first index.</returns>
        /// <param name="backup">Backup of items to be removed from list.</param>
        private int FindBackupIndex (List<T> backup)
        {
            if ( backup == null || !System.Linq.Enumerable.Any(backup)) {
                return -1;
            }
            
            // IndexOf finds the first equal item, so duplicates in the list can make a contiguous
            // block look broken and force a Reset.
            int firstIndex = base.IndexOf(backup[0]);
            int previousIndex = firstIndex;
            // If index != previousIndex + 1, the contiguous index values are missing.
            for (int i = 1; i < backup.Count; i++) {
                int index = base.IndexOf (backup[i]);
                if (index != previousIndex + 1) {
                    return -1;
                }
                
                previousIndex = index;
            }
            
            return firstIndex;
        }
        #endregion
        #region observable interface
        /// <summary>
        /// Collection changed handler.
        /// Methods/properties on list that modify the state of the collection
        /// will raise this event.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        #endregion
    }
}
