/*
 * Creates the enriched-actualization steps. Three factory methods take no arguments; only the
 * maintain-registration step receives the declaration period bounds and the user's Gender at
 * creation.
 */
using System;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public interface IEnrichedActualizationStepFactory
    {
        IMyActivitiesStep CreateMyActivitiesStep();
        IMyJobSearchActionsSubStep CreateMyJobSearchSubStep();
        IMyOtherActionsSubStep CreateOtherActionsSubStep();
        IMaintainRegistrationStep CreateMaintainRegistrationStep(DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate, Gender userGender);
    }
}
