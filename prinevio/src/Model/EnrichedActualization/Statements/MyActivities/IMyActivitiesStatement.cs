/*
 * Declares the activities statement contract. It binds IEnrichedActualizationStatement to two
 * AnswerDetailCollection types, one of IActivityPeriodAnswerDetail and one of IPreloadedActivity.
 * It adds settable totals, a HasData check, two CopyFrom overloads and NormeZo IClonable cloning
 * that returns this same interface.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities
{
    public interface IMyActivitiesStatement : IEnrichedActualizationStatement<AnswerDetailCollection<IActivityPeriodAnswerDetail>, AnswerDetailCollection<IPreloadedActivity>>, IClonable<IMyActivitiesStatement>
    {
        MyActivitiesIndicators TotalsIndicators { get; set; }

        bool HasData();

        /// <summary>
        /// The DTO alone is not enough here: the user and both period bounds are passed in with it.
        /// </summary>
        void CopyFrom(IDacUser user, EnrichedActualizationDeclarationDto declarationDto, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);
        void CopyFrom(IMyActivitiesStatement statement);
    }
}
