/*
 * Base for special situation answers, supplying an identifier and the declaration period. Both
 * constructors call the abstract InitFields before loading defaults or copying, so subclasses
 * create their fields there rather than in their own constructors.
 */
using prinevio.Sources.Model.Form;
using System;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations
{
    public abstract class SpecialSituationAnswerDetail : FormModelBase, ISpecialSituationAnswerDetail
    {
        public Guid Id { get; set; }
        public DateTime DeclarationPeriodStartDate { get; set; }
        public DateTime DeclarationPeriodEndDate { get; set; }

        protected abstract void InitFields();
        protected abstract bool InternalEquals(object obj);

        public SpecialSituationAnswerDetail()
        {
            // A fresh answer gets a new Guid; copies take the source's Id through CopyFrom, so a
            // clone keeps its identity.
            Id = Guid.NewGuid();
            InitFields();
            LoadDefaultValues();
        }

        public SpecialSituationAnswerDetail(SpecialSituationAnswerDetail o) : base(o)
        {
            InitFields();
            CopyFrom(o);
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            if (e is ISpecialSituationAnswerDetail a)
            {
                Id                              = a.Id;
                DeclarationPeriodStartDate           = a.DeclarationPeriodStartDate;
                DeclarationPeriodEndDate             = a.DeclarationPeriodEndDate;

                OnPropertyChanged(nameof(IsModified));
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            // Subclasses decide equality in InternalEquals; this method handles only null and the
            // same reference.
            return ReferenceEquals(this, obj) || InternalEquals(obj);
        }
    }
}
