using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Declaration.Events
{
    /// <summary>
    /// Base of a declared change of situation: its type code and whether the user keeps looking
    /// for a job, which must be answered. Subclasses add their fields in InitFields, which runs in
    /// this constructor before LoadDefaultValues.
    /// </summary>
    public abstract class StatusChangeEvent : FormModelBase, IStatusChangeEvent
    {
        protected StatusChangeEvent()
        {
            InitFields();
            LoadDefaultValues();
        }

        public string StatusChangeType { get; set; }

        public ValidableField<StatusChangeAnswerState> IsLookingForAJob { get; private set; }

        protected virtual void InitFields()
        {
            IsLookingForAJob = new ValidableField<StatusChangeAnswerState>(f =>
            {
                f.ClearErrors();
                if (f.Value == StatusChangeAnswerState.NO_ANSWER)
                {
                    f.AddError(AppResources.StatusChangeDefaultMandatoryErrorMessage);
                }
            });
        }

        public override void Validate()
        {
            IsLookingForAJob.Validate();
            IsValid = IsLookingForAJob.IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            IsLookingForAJob.ClearErrors();
            IsLookingForAJob.Value = StatusChangeAnswerState.NO_ANSWER;
        }
    }
}
