/*
 * Holds one form value together with its validity flag and error message, and raises MVVM Light
 * change notifications only when one of them actually changes. Validation is handed to a callback
 * given at construction: Validate clears the message and then runs the callback, which may set
 * IsValid and ErrorMessage. Copying and cloning reuse that callback and validate again after
 * taking the source value.
 */
using System;
using GalaSoft.MvvmLight;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.Form.Fields
{
    public class ValidableField<T> : ObservableObject, IValidableField<T>, ICloneable
    {
        public static readonly string PROPERTY_NAME_VALUE = nameof(Value);
        public static readonly string PROPERTY_NAME_IS_VALID = nameof(IsValid);
        public static readonly string PROPERTY_NAME_ERROR_MESSAGE = nameof(ErrorMessage);

        private readonly Action<ValidableField<T>> _function;

        private T _valeur;
        private bool _isValid;
        private string _errorMessage;

        public ValidableField(Action<ValidableField<T>> function)
        {
            _function = function;
        }

        public T Value
        {
            get { return _valeur; }
            set
            {
                // Object.Equals handles null on either side, so assigning null over a null value
                // raises nothing.
                if (!Equals(_valeur, value))
                {
                    _valeur = value;
                    RaisePropertyChanged(PROPERTY_NAME_VALUE);
                }
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged(PROPERTY_NAME_IS_VALID);
                }
            }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    // Null is stored as an empty string; because the check above compares the raw
                    // value, setting null over an empty message still raises a notification.
                    _errorMessage = value ?? string.Empty;
                    RaisePropertyChanged(PROPERTY_NAME_ERROR_MESSAGE);
                }
            }
        }

        public void ClearErrorMessage()
        {
            ErrorMessage = string.Empty;
        }

        public void Validate()
        {
            // Clearing first means a callback that sets a message only on failure leaves no stale
            // message from an earlier run; IsValid is not reset here and keeps its last value.
            ClearErrorMessage();
            _function(this);
        }

        /// <summary>
        /// Only the value is taken from a field of the same T; validity and message are recomputed
        /// by this field's own callback, and sources of any other type are ignored.
        /// </summary>
        public void CopyFrom(IValidable source)
        {
            ValidableField<T> otherField = source as ValidableField<T>;

            if (otherField != null)
            {
                Value = otherField.Value;
                Validate();
            }
        }

        public object Clone()
        {
            // The clone shares this field's callback, so it validates against whatever that
            // callback captured.
            ValidableField<T> clone = new ValidableField<T>(_function);
            clone.CopyFrom(this);
            return clone;
        }

        /// <summary>
        /// The comparison uses value, validity and message but not the callback, so fields with
        /// equal state are equal even when they belong to different owners.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;

            ValidableField<T> otherField = obj as ValidableField<T>;

            return otherField != null
                   && Equals(otherField.Value, Value)
                   && otherField.IsValid.Equals(IsValid)
                   && string.Equals(otherField.ErrorMessage, ErrorMessage);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Value, IsValid, ErrorMessage);
        }
    }
}
