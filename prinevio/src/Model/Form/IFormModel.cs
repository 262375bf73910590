/*
 * Form entry with a list position (Index, IsLastItem), validity and modification state,
 * validation, copying from another IFormModel and default loading.
 */
using System.ComponentModel;

namespace prinevio.Sources.Model.Form
{
    public interface IFormModel : INotifyPropertyChanged, Fields.ICloneable
    {
        int Index { get; set; }
        bool IsLastItem { get; set; }
        bool IsValid { get; }
        bool IsModified { get; set; }

        void Validate();
        void CopyFrom(IFormModel e);

        void LoadDefaultValues();
    }
}
