/*
 * Holds the answer about other actions: an optional yes/no and a confidence level, copied, cloned
 * and compared field by field. Validate checks nothing, so IsValid stays whatever the base class
 * leaves it.
 */
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Model.EnrichedActualization.Data;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail
{
    public class MyOtherActionsAnswerDetail : FormModelBase
    {
        /// <summary>
        /// Null is a third state: Equals treats null, true and false as three different answers.
        /// </summary>
        public bool? HasOtherActions { get; set; }
        public ConfidenceLevel ConfidenceLevel { get; set; }

        public MyOtherActionsAnswerDetail()
        {
            LoadDefaultValues();
        }
        
        public MyOtherActionsAnswerDetail(MyOtherActionsAnswerDetail answerDetail) : base(answerDetail)
        {
            CopyFrom(answerDetail);
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is MyOtherActionsAnswerDetail answerDetail)
            {
                HasOtherActions = answerDetail.HasOtherActions;
                ConfidenceLevel = answerDetail.ConfidenceLevel;
            }
        }
        
        public override void LoadDefaultValues()
        {
            // HasOtherActions is not reset here, so an instance reloaded with defaults keeps its
            // earlier yes/no answer; only the confidence level goes back to Unknown.
            ConfidenceLevel = ConfidenceLevel.Unknown;
            
            base.LoadDefaultValues();
        }

        public override object Clone()
        {
            return new MyOtherActionsAnswerDetail(this);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MyOtherActionsAnswerDetail answerDetail))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (HasOtherActions != answerDetail.HasOtherActions)
            {
                return false;
            }

            if (ConfidenceLevel != answerDetail.ConfidenceLevel)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(HasOtherActions, ConfidenceLevel);
        }

        public override void Validate()
        {
        }
    }
}
