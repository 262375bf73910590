/*
 * An observable list of form models that is itself an IFormModel, so a declaration can hold
 * repeating events as one field. Each collection change renumbers the items (Index, IsLastItem)
 * and subscribes to or unsubscribes from item property changes. An item's IsValid change is
 * relayed as the collection's own IsValid notification. The stored validity is recomputed only by
 * Validate, from each item's IsValid. CopyFrom and Clone deep-copy the items through their Clone
 * methods.
 */
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using NormeZo.Utils.Extensions.Objects;
using ErrorsChangedEventArgs = System.ComponentModel.DataErrorsChangedEventArgs;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Events
{
	public class ObservableDeclarationEventCollection<T> : ObservableCollection<T>, IFormModel where T : IFormModel
	{
		private bool _isModified;
		private int _index;
		private bool _isLastItem;
		private bool _isValid;

		public ObservableDeclarationEventCollection()
		{
			LoadDefaultValues();
        }

		/// <summary>
		/// Items are renumbered before base.OnCollectionChanged, so handlers of CollectionChanged
		/// already see the new Index and IsLastItem values. Only Add and Remove actions change
		/// subscriptions.
		/// </summary>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			UpdateIndex();

			var isAdd = e.Action == NotifyCollectionChangedAction.Add;
			if (isAdd)
			{
				foreach (T o in e.NewItems)
				{
					o.PropertyChanged += BroadcastChangedEvent;
				}
			}
			var isRemove = e.Action == NotifyCollectionChangedAction.Remove;
			if (isRemove)
			{
				foreach (T o in e.OldItems)
				{
					o.PropertyChanged -= BroadcastChangedEvent;
				}
			}
			base.OnCollectionChanged(e);
		}

		/// <summary>
		/// Only "IsValid" is relayed, and only as a notification: _isValid itself is left unchanged
		/// until Validate runs.
		/// </summary>
		private void BroadcastChangedEvent(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsValid")
			{
				OnPropertyChanged(new PropertyChangedEventArgs("IsValid"));
			}
		}

		/// <summary>
		/// With three items, indexes become 0, 1 and 2, and only the item at 2 gets IsLastItem
		/// true. With one item, that item is both first and last.
		/// </summary>
		void UpdateIndex()
		{
			for (var i = 0; i < Count; i++)
			{
				this[i].Index = i;
				this[i].IsLastItem = Count == 1 || i == Count - 1;
			}
		}

        /// <summary>
        /// The flags are written straight to the fields, so no IsValid or Index notification is
        /// raised. Each source item is cloned before it is added, so the two collections share no
        /// items, and every Add goes through OnCollectionChanged, which renumbers and subscribes.
        /// </summary>
        public void CopyFrom(IFormModel e)
        {
            if (e is ObservableDeclarationEventCollection<T>)
            {
                var that = e as ObservableDeclarationEventCollection<T>;

				this._isValid = that._isValid;
				this._isModified = that._isModified;
				this._index = that._index;

                this.Clear();
                foreach (var x in that.Items)
                {
                    Add((T)x.Clone());
                }

                OnPropertyChanged(new PropertyChangedEventArgs("IsModified"));
            }
        }

		public bool IsValid
		{
			get
			{
				return _isValid;
			}
			set
			{
				if (this._isValid != value)
				{
					this._isValid = value;
					OnPropertyChanged(new PropertyChangedEventArgs("IsValid"));
				}
			}
		}

		/// <summary>
		/// Reads each item's current IsValid without calling its Validate, and stops at the first
		/// invalid item. An empty collection counts as invalid, even though LoadDefaultValues sets
		/// IsValid to true.
		/// </summary>
		public void Validate()
		{
            bool outIsValid = true;
            foreach (T item in this) 
            {
                if (!item.IsValid) 
                {
                    outIsValid = false; 
                    break;
                }
            }
            IsValid = Count > 0 && outIsValid;
        }

		/// <summary>
		/// The setter raises IsModified even when the value does not change.
		/// </summary>
		public bool IsModified
        {
			get
			{
				return _isModified;
			}
			set
			{
                _isModified = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsModified"));
			}
        }

		/// <summary>
		/// Sets IsValid to true, which raises its notification if it was false, then empties the
		/// list.
		/// </summary>
		public void LoadDefaultValues()
		{
			IsValid = true;
            IsModified = false;
            this.Clear();
		}

		/// <summary>
		/// Builds an empty collection and fills it through CopyFrom, which clones every item.
		/// </summary>
		public object Clone()
		{
			ObservableDeclarationEventCollection<T> clone = new ObservableDeclarationEventCollection<T>();
			clone.CopyFrom(this);
			return clone;
		}

		public int Index
        {
            get { return _index; }
            set
            {
                if (_index != value)
                {
                    _index = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsIndex"));
                }
            }
        }

        public bool IsLastItem
        {
            get { return _isLastItem; }
            set
            {
                if (_isLastItem != value)
                {
                    _isLastItem = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsLastItem"));
                }
            }
        }

		/// <summary>
		/// Equal only when both collections have the same count and equal items in the same order.
		/// </summary>
		public override bool Equals(object obj)
		{
			var o = obj as ObservableDeclarationEventCollection<T>;

			if(o == null || o.Count != this.Count)
			{
				return false;
			}

			for(var i = 0 ; i < this.Count ; i++)
			{
				if(!o[i].Equals(this[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			return this.GetGoodHashCode(Items.ToArray());
        }
    }
}
