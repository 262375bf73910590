/*
 * A set that remembers insertion order by keeping two collections in step: a HashSet answers
 * membership and rejects duplicates, while a List records each item in the order it was first
 * added. Add and Remove always touch the hash set first and change the list only when the set
 * changed, so both hold the same items. Enumeration and CopyTo read the list, and the subset,
 * superset, overlap and equality queries go to the hash set, where order plays no part.
 * IntersectWith and SymmetricExceptWith rebuild the set from snapshots so that surviving items
 * keep a predictable order.
 */
using System.Collections.Generic;

namespace NormeZo.Utils.Collections
{
    public class OrderedSet<T> : ISet<T>
    {
        /// <summary>
        /// Decides uniqueness using the HashSet's default equality comparer for T.
        /// </summary>
        private readonly ISet<T> _set = new HashSet<T>();
        /// <summary>
        /// Holds the same items as _set, in first-add order.
        /// </summary>
        private readonly ICollection<T> _collection = new List<T>();

        #region ctors
        public OrderedSet()
        {
        }

        /// <summary>
        /// Duplicates in items are dropped, and each item keeps the position of its first
        /// occurrence.
        /// </summary>
        public OrderedSet(IEnumerable<T> items)
        {
            this.UnionWith(items);
        }
        #endregion

        #region ICollection<T> Members
        /// <summary>
        /// Read from the hash set, which always matches the list's length.
        /// </summary>
        public int Count
        {
            get
            {
                return this._set.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this._set.IsReadOnly;
            }
        }

        void ICollection<T>.Add(T item)
        {
            this.Add(item);
        }

        /// <summary>
        /// The list is appended only when the set reports a new item, so re-adding leaves the
        /// position unchanged: adding a, b, a gives order a, b and Count 2.
        /// </summary>
        public bool Add(T item)
        {
            if (this._set.Add(item))
            {
                this._collection.Add(item);
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Clear()
        {
            this._set.Clear();
            this._collection.Clear();
        }

        public bool Contains(T item)
        {
            return this._set.Contains(item);
        }

        /// <summary>
        /// Copies in insertion order, not hash order.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            this._collection.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            if (this._set.Remove(item))
            {
                // The list's Remove scans for the first equal item, so it takes time linear in
                // Count.
                this._collection.Remove(item);
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region ISet<T> Members
        /// <summary>
        /// Remaining items keep their relative order.
        /// </summary>
        public void ExceptWith(IEnumerable<T> other)
        {
            foreach (var item in other)
            {
                this.Remove(item);
            }
        }

        /// <summary>
        /// The current order is snapshotted before Clear, which would otherwise empty _collection
        /// too; kept items are re-added in that order, so {c, a, b} intersected with [b, c] gives
        /// c, b.
        /// </summary>
        public void IntersectWith(IEnumerable<T> other)
        {
            var otherSet = new OrderedSet<T>(other);
            var thisSet = new OrderedSet<T>(this._collection);
            this.Clear();
            foreach (var item in thisSet)
            {
                if (otherSet.Contains(item))
                {
                    this.Add(item);
                }
            }
        }

        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            return this._set.IsProperSubsetOf(other);
        }

        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            return this._set.IsProperSupersetOf(other);
        }

        public bool IsSubsetOf(IEnumerable<T> other)
        {
            return this._set.IsSubsetOf(other);
        }

        public bool IsSupersetOf(IEnumerable<T> other)
        {
            return this._set.IsSupersetOf(other);
        }

        public bool Overlaps(IEnumerable<T> other)
        {
            return this._set.Overlaps(other);
        }

        public bool SetEquals(IEnumerable<T> other)
        {
            return this._set.SetEquals(other);
        }

        /// <summary>
        /// Items of this set that are missing from other come first, in their current order,
        /// followed by other's items not in this set in their first-occurrence order: {a, b} with
        /// [b, c, c] gives a, c.
        /// </summary>
        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            var otherSet = new OrderedSet<T>(other);
            var thisSet = new OrderedSet<T>(this._collection);
            this.Clear();
            foreach (var item in thisSet)
            {
                if (!otherSet.Contains(item))
                {
                    this.Add(item);
                }
            }
            foreach (var item in otherSet)
            {
                if (!thisSet.Contains(item))
                {
                    this.Add(item);
                }
            }
        }

        /// <summary>
        /// New items are appended in the order other yields them, and items already present keep
        /// their place.
        /// </summary>
        public void UnionWith(IEnumerable<T> other)
        {
            foreach (var item in other)
            {
                this.Add(item);
            }
        }
        #endregion
        #region IEnumerable<T> Members
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
        /// <summary>
        /// Yields the list's enumerator, so items come out in insertion order.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return this._collection.GetEnumerator();
        }
    }
}
