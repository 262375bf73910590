/*
 * Keeps an ordered list of form models that acts as a single form model whose validity is derived
 * from its items. Every collection change renumbers the items, hooks or unhooks PropertyChanged
 * for added or removed items, and recomputes IsValid. Only then does it let the base raise its own
 * notification, so listeners see settled indexes and validity. A change to any item's IsValid is
 * relayed back into the collection's IsValid. CopyFrom and Clone build a copy that holds cloned
 * items rather than the source's instances.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail
{
    public class AnswerDetailCollection<T> : ObservableList<T>, IFormModel, ICloneable
        where T : IFormModel
    {
        private int _index;
        private bool _isLastItem;

        private bool _isValid;
        private bool _isModified;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public AnswerDetailCollection()
        {
            LoadDefaultValues();
        }

        public int Index
        {
            get => _index;
            set
            {
                if (_index != value)
                {
                    _index = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsLastItem
        {
            get => _isLastItem;
            set
            {
                if (_isLastItem != value)
                {
                    _isLastItem = value;
                    RaisePropertyChanged();
                }
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Renumbering runs first so that every item, including ones just added, carries its
            // current position. With three items the indexes become 0, 1 and 2, and only the item
            // at 2 is marked as last.
            UpdateIndex();

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Subscriptions are managed only for Add and Remove actions, each paired with
                    // its own handler change on the affected items.
                    foreach (var item in e.NewItems)
                        ((IFormModel)item).PropertyChanged += BroadcastChangedEvent;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                        ((IFormModel)item).PropertyChanged -= BroadcastChangedEvent;
                    break;
            }

            // Validity is recomputed after the subscriptions change and before the base
            // notification, so subscribers to the collection event already read the new IsValid.
            UpdateIsValid();

            base.OnCollectionChanged(e);
        }

        private void BroadcastChangedEvent(object sender, System.ComponentModel.PropertyChangedEventArgs p)
        {
            // Only an item's IsValid change matters here; every other property change on an item
            // is ignored.
            if (p.PropertyName == FormModelBase.PROPERTY_NAME_IS_VALID)
                UpdateIsValid();
        }

        private void UpdateIndex()
        {
            for (var i = 0; i < Count; i++)
            {
                this[i].Index = i;
                this[i].IsLastItem = Count == 1 || i == (Count - 1);
            }
        }

        public void CopyFrom(IFormModel e)
        {
            if (e is AnswerDetailCollection<T> b)
            {
                // The flags are written straight into fields, so no PropertyChanged is raised for
                // them; only IsModified is announced at the end.
                _isValid = b._isValid;
                _isModified = b._isModified;
                _index = b._index;
                _isLastItem = b._isLastItem;

                Clear();

                // Each source item is cloned and cast back to T, so later edits to this copy never
                // reach the source's items.
                foreach (var item in b)
                    Add((T)item.Clone());

                RaisePropertyChanged(nameof(IsModified));
            }
        }

        public void Validate()
        {
            UpdateIsValid();
        }

        private void UpdateIsValid()
        {
            // An empty collection is never valid: at least one item is required, and every item
            // must be valid.
            IsValid = Count > 0 && !this.Any(item => !item.IsValid);
        }

        public void LoadDefaultValues()
        {
            IsValid = true;
            IsModified = false;
            Clear();
        }

        public object Clone()
        {
            var item = new AnswerDetailCollection<T>();
            item.CopyFrom(this);
            return item;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            return obj is AnswerDetailCollection<T> collection && InternalEquals(collection);
        }

        private bool InternalEquals(AnswerDetailCollection<T> collection)
        {
            if (collection == null || collection.Count != Count)
                return false;

            // Items are compared by position, so the same items in a different order are not
            // equal.
            for (var index = 0; index < Count; index++)
            {
                if (!collection[index].Equals(this[index]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash is built from the current items, so it changes whenever the contents
            // change.
            return this.GetGoodHashCode(this.ToArray());
        }

        public bool IsValid
        {
            get => _isValid;

            set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsModified
        {
            get => _isModified;

            set
            {
                // Unlike the other setters, this one raises PropertyChanged on every assignment,
                // even when the value is unchanged.
                _isModified = value;
                RaisePropertyChanged();
            }
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
