/*
 * Holds one form value together with a validity flag and an error message, and raises a
 * property-change notification on every set of any of the three. Validation is supplied as an
 * optional delegate at construction. Validate hands the field itself to that delegate, which marks
 * errors through AddError or resets them through ClearErrors. Equality and hashing look only at
 * Value, so two fields holding equal values compare equal whatever their error state.
 */
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.Form.Fields
{
    public abstract class ValidableField : PeModelBase
    {
        public const string PROPERTY_NAME_VALUE = "Value";
        public const string PROPERTY_NAME_IS_VALID = "IsValid";
        public const string PROPERTY_NAME_ERROR_MESSAGE = "ErrorMessage";

        protected ValidableField()
        {
            // for inheritance purpose only
        }
    }

    public class ValidableField<T> : ValidableField, IValidableField<T>
    {
        private readonly Action<ValidableField<T>> _validateDelegate;

        private T _value;
        private string _errorMessage;
        /// <summary>
        /// Starts true, so a new field counts as valid until a validation or AddError says
        /// otherwise.
        /// </summary>
        private bool _isValid = true;

        /// <summary>
        /// With no delegate, Validate does nothing and the field keeps whatever validity it already
        /// has.
        /// </summary>
        public ValidableField(Action<ValidableField<T>> validateDelegate = null)
        {
            _validateDelegate = validateDelegate;
        }

        public T Value
        {
            get => _value;
            set
            {
                _value = value;
                // Unlike FormModelBase, the setters here notify even when the new value equals the
                // old one.
                OnPropertyChanged(PROPERTY_NAME_VALUE);
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                _isValid = value;
                OnPropertyChanged(PROPERTY_NAME_IS_VALID);
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                OnPropertyChanged(PROPERTY_NAME_ERROR_MESSAGE);
            }
        }

        public virtual void Clear()
        {
            // Resets to the type default, for example null for a string or 0 for an int, then
            // drops any error state.
            Value = default(T);
            ClearErrors();
        }

        public void ClearErrors()
        {
            IsValid = true;
            ClearErrorMessage();
        }

        public void ClearErrorMessage()
        {
            ErrorMessage = string.Empty;
        }

        public void AddError(string message)
        {
            IsValid = false;
            // Messages are appended with no separator, so adding "A" then "B" gives "AB"; the
            // first call works even while ErrorMessage is still null.
            ErrorMessage += message;
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the validation delegate and any reference-typed
            // Value.
            return MemberwiseClone();
        }

        public virtual void Validate()
        {
            _validateDelegate?.Invoke(this);
        }

        /// <summary>
        /// Validate input if field is not valid 
        /// </summary>
        public void ValidateIfInvalid()
        {
            if (!IsValid)
            {
                Validate();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var casted = obj as ValidableField<T>;
            // Uses the static object.Equals, so two null Values count as equal.
            return casted != null && Equals(casted.Value, Value);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Value);
        }

        public override string ToString()
        {
            // For example, "[abc,False,Required]".
            return $"[{Value},{IsValid},{ErrorMessage}]";
        }
    }
}
