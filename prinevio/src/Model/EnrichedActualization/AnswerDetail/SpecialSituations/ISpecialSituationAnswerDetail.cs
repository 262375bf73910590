/*
 * Base form model for special situation answers, with a settable Guid Id and settable declaration
 * period bounds.
 */
using System;
using prinevio.Sources.Model.Form;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations
{
    public interface ISpecialSituationAnswerDetail : IFormModel
    {
        Guid Id { get; set; }

        DateTime DeclarationPeriodStartDate { get; set; }

        DateTime DeclarationPeriodEndDate { get; set; }
    }
}
