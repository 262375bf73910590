/*
 * Status change form model: adds a type string and a three-way looking-for-job answer field to
 * IFormModel.
 */
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;

namespace prinevio.Sources.Model.StatusChange.Declaration.Events
{
    public interface IStatusChangeEvent : IFormModel
    {
        string StatusChangeType { get; }
        ValidableField<StatusChangeAnswerState> IsLookingForAJob { get; }
    }
}
