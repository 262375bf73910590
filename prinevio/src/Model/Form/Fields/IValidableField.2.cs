/*
 * Typed form field joining validation, change notification and Fields.ICloneable with a Value and
 * error-handling members.
 */
using System.ComponentModel;

namespace prinevio.Sources.Model.Form.Fields
{
    public interface IValidableField<T> : IValidable, INotifyPropertyChanged, ICloneable
    {
        T Value { get; set; }
        string ErrorMessage { get; }
        void ClearErrors();
        void ClearErrorMessage();
        void AddError(string message);
        void Clear();
    }
}
