/*
 * Base class for form models that tracks whether the form is valid, whether it was modified, its
 * position in a list and whether it is the last item, notifying listeners on changes. Subclasses
 * supply Validate. State moves between instances through the copy constructor or CopyFrom, which
 * copy different subsets of these fields.
 */
using System;
using NormeZo.Commons.Exceptions;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.Form
{
    /**
     * Abstract Class for model using Form with fields
     */
    public abstract class FormModelBase : PeModelBase, IFormModel
    {
        public static readonly string PROPERTY_NAME_IS_VALID = "IsValid";
        public static readonly string PROPERTY_NAME_IS_MODIFIED = "IsModified";
        public static readonly string PROPERTY_NAME_IS_INDEX = "IsIndex";

        private bool _isValid = true;
        private bool _isModified;
        private int _index;
        private bool _isLastItem;

        public abstract void Validate();

        protected FormModelBase()
        {
            // nothing to do
        }

        /// <summary>
        /// Copies only the valid and modified flags; Index and IsLastItem keep their defaults.
        /// </summary>
        protected FormModelBase(FormModelBase o)
        {
            _isValid = o.IsValid;
            _isModified = o.IsModified;
        }

        /// <summary>
        /// Does nothing when e is not a FormModelBase. The index is written straight to the field,
        /// so no Index change is raised, and IsLastItem is not copied.
        /// </summary>
        public virtual void CopyFrom(IFormModel e)
        {
            if (e is FormModelBase)
            {
                var m = e as FormModelBase;
                IsValid = m.IsValid;
                IsModified = m.IsModified;
                _index = m._index;
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                // Notifies only on a real change, whereas IsModified notifies on every set.
                if (value != _isValid)
                {
                    _isValid = value;
                    OnPropertyChanged(PROPERTY_NAME_IS_VALID);
                }
            }
        }

        public bool IsModified
        {
            get => _isModified;
            set
            {
                _isModified = value;
                OnPropertyChanged(PROPERTY_NAME_IS_MODIFIED);
            }
        }

        /// <summary>
        /// Leaves Index and IsLastItem untouched.
        /// </summary>
        public virtual void LoadDefaultValues()
        {
            IsValid = true;
            IsModified = false;
        }

        /// <summary>
        /// Shallow copy, so reference-typed members of subclasses are shared with the clone.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Always throws and never returns normally.
        /// </summary>
        protected void ThrowNoDataSetException(string message)
        {
            throw new DataNotSetException(message);
        }

        public int Index
        {
            get => _index;
            set
            {
                if (_index != value)
                {
                    _index = value;
                    OnPropertyChanged(nameof(Index));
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
                    OnPropertyChanged(nameof(IsLastItem));
                }
            }
        }
    }
}
