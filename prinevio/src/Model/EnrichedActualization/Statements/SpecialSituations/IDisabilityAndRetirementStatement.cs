/*
 * Special-situations statement with two read-only answer slots, Disability and Retirement, both of
 * type DisabilityAndRetirementAnswerDetail. It passes itself to ISpecialSituationsStatement as
 * TStatement, so cloning yields this interface.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations
{
    public interface IDisabilityAndRetirementStatement : ISpecialSituationsStatement<IDisabilityAndRetirementStatement, DisabilityAndRetirementAnswerDetail>
    {
        bool HasRetirementQuestion { get; }
        DisabilityAndRetirementAnswerDetail Disability { get; }
        DisabilityAndRetirementAnswerDetail Retirement { get; }

        void CopyFrom(IDisabilityAndRetirementStatement statement);

    }
}
