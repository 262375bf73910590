using Newtonsoft.Json;

namespace prinevio.Sources.Model.EnrichedActualization.Statements
{
    /// <summary>
    /// A class representing a declaration statement made by the user, communicating information free or
    /// restrained related to a specific period of time. This is one of the few elements that make up the
    /// Enriched Actualization.
    /// Instances of this class are used to save declarations made by the user and the process of delivering
    /// them to the services, while being used by the views to populate the fields in case of an edit to the
    /// statement.
    /// </summary>
    public interface IEnrichedActualizationStatement<AD> : IStatementDate
    {
        AD AnswerDetail { get; }
    }

    /// <summary>
    /// A statement with one answer detail, stored alongside the questionnaire data held by
    /// StatementDate.
    /// </summary>
    public class EnrichedActualizationStatement<AD> : StatementDate, IEnrichedActualizationStatement<AD>
    {

        public AD AnswerDetail { get; private set; }

        public EnrichedActualizationStatement(AD answerDetail)
        {
            AnswerDetail = answerDetail;
        }

        /// <summary>
        /// Used by Json.NET when reading a saved statement, so the questionnaire id is restored
        /// with the detail.
        /// </summary>
        [JsonConstructor]
        public EnrichedActualizationStatement(string questionnaireId,
            AD answerDetail) : base(questionnaireId)
        {
            AnswerDetail = answerDetail;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;

            EnrichedActualizationStatement<AD> otherStatement = obj as EnrichedActualizationStatement<AD>;

            // Compares the StatementDate part first; a null AnswerDetail on the other statement
            // would throw here.
            return otherStatement != null
                   && base.Equals(otherStatement)
                   && otherStatement.AnswerDetail.Equals(AnswerDetail);
        }

        public override int GetHashCode()
        {
            // The hash uses only AnswerDetail, so statements differing only in base data share a
            // hash, which Equals still tells apart.
            return NormeZo.Utils.Extensions.Objects.ObjectHashCodeExtensions.GetGoodHashCode(this, AnswerDetail);
        }
    }

    /// <summary>
    /// A class representing a declaration statement made by the user, communicating information free or
    /// restrained related to a specific period of time. This is one of the few elements that make up the
    /// Enriched Actualization.
    /// Instances of this class are used to save declarations made by the user and the process of delivering
    /// them to the services, while being used by the views to populate the fields in case of an edit to the
    /// statement.
    /// </summary>
    public interface IEnrichedActualizationStatement<AD, SAD> : IEnrichedActualizationStatement<AD>
    {
        SAD SecondaryAnswerDetail { get; }
    }

    /// <summary>
    /// A statement carrying a second answer detail of another type, next to the primary one.
    /// </summary>
    public class EnrichedActualizationStatement<AD, SAD> : EnrichedActualizationStatement<AD>, IEnrichedActualizationStatement<AD, SAD>
    {
        public SAD SecondaryAnswerDetail { get; private set; }

        /// <summary>
        /// Leaves the questionnaire id to the base default; the JSON constructor below is the one
        /// that sets it.
        /// </summary>
        public EnrichedActualizationStatement(AD answerDetail, SAD secondaryAnswerDetail) : base(answerDetail)
        {
            SecondaryAnswerDetail = secondaryAnswerDetail;
        }

        [JsonConstructor]
        public EnrichedActualizationStatement(string questionnaireId,
            AD answerDetail,
            SAD secondaryAnswerDetail) : base(questionnaireId, answerDetail)
        {
            SecondaryAnswerDetail = secondaryAnswerDetail;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;

            EnrichedActualizationStatement<AD, SAD> otherStatement = obj as EnrichedActualizationStatement<AD, SAD>;

            return otherStatement != null
                   && base.Equals(otherStatement)
                   && otherStatement.SecondaryAnswerDetail.Equals(SecondaryAnswerDetail);
        }

        public override int GetHashCode()
        {
            // Hashes both details, matching the members Equals checks in this class.
            return NormeZo.Utils.Extensions.Objects.ObjectHashCodeExtensions.GetGoodHashCode(this, AnswerDetail, SecondaryAnswerDetail);
        }
    }
}
