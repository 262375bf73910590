/*
 * Tracks a three-level selection of category, question and detail, plus the attribute of the
 * deepest level that carries one. Each setter clears the levels below it through its On…Changed
 * handler. Order of assignment therefore matters: set Category, then Question, then Detail, or the
 * later values are wiped.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;

namespace prinevio.Sources.Model.EnrichedActualization.JobSearch
{
    public class JobSearchContext : IJobSearchContext
    {
    
        private IReferentialDetail _category;
        private IReferentialDetail _question;
        private IReferentialDetail _detail;

        public IReferentialDetail Category
        {
            get => _category;
            set
            {
                _category = value;
                OnCategoryChanged();
            }
        }

        public IReferentialDetail Question
        {
            get => _question;
            set
            {
                _question = value;
                OnQuestionChanged();
            }
        }

        public IReferentialDetail Detail
        {
            get => _detail;
            set
            {
                _detail = value;
                OnDetailChanged();
            }
        }

        public IReferentialAttribute Attribute { get; private set; }

        /// <summary>
        /// Returns the detail when one is chosen, otherwise the question, which may also be null.
        /// </summary>
        public IReferentialDetail GetAttributeReferential()
        {
            return Detail ?? Question;
        }

        private void OnCategoryChanged()
        {
            // Setting Question to null already runs OnQuestionChanged, which clears Detail and
            // Attribute; the next two lines repeat that.
            Question = null;
            Detail = null;
            Attribute = null;
        }
        
        private void OnQuestionChanged()
        {
            Detail = null;
            // Must follow the Detail reset, because setting Detail to null runs OnDetailChanged,
            // which sets Attribute to null first.
            Attribute = Question?.Attribute;
        }

        private void OnDetailChanged()
        {
            // Clearing Detail sets Attribute to null even while a question with an attribute is
            // still selected.
            Attribute = Detail?.Attribute;
        }

    }
}
