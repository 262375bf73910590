/*
 * Holds the registration-stop reason for the confirmation event, taken from the
 * maintain-registration statement and rendered as the attribute text.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.Confirmation.Event
{
    public class MaintainRegistrationSelectedTypes
    {
        private string _reason = string.Empty;

        public void Update(IEnrichedActualizationStatement<MaintainRegistrationAnswerDetail> statement)
        {
            // Clearing the reason first means that an update with no qualifying answer erases a
            // reason kept from an earlier update.
            _reason = string.Empty;

            // A reason is kept only when the answer is NO and its detail exists and is marked
            // modified.
            if (statement != null && statement.Answer == AnswerState.NO && statement.AnswerDetail != null && statement.AnswerDetail.IsModified)
            {
                _reason = statement.AnswerDetail.Reason.Value;
            }
        }

        public override string ToString()
        {
            // An empty or whitespace-only reason is reported as "N/A".
            if (!string.IsNullOrWhiteSpace(_reason))
            {
                return _reason;
            }

            return "N/A";
        }
    }
}
