/*
 * Activities step wrapping an IMyActivitiesStatement. Its DTO-based CopyFrom takes the same four
 * parameters as the statement's matching overload. In the other steps, the DTO overload takes the
 * DTO alone.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using System;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public interface IMyActivitiesStep : IEnrichedActualizationStep
    {
        IMyActivitiesStatement QuestionStatement { get; }

        void CopyFrom(IMyActivitiesStep step);
        
        void CopyFrom(IDacUser user, EnrichedActualizationDeclarationDto declarationDto, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);
    }
}
