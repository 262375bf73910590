/*
 * Special-situations statement for sick and birth leave. It exposes two read-only answer slots and
 * a user-gender flag. Flags and sequences over preloaded leaves are split by contested or
 * uncontested state and by sick or maternity kind. CanAdd and CanUncontest checks gate new
 * answers.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations
{
    public interface ISickAndBirthStatement : ISpecialSituationsStatement<ISickAndBirthStatement, SickAndBirthAnswerDetail>
    {
        bool IsUserFemale { get; }

        SickAndBirthAnswerDetail Sick { get; }
        SickAndBirthAnswerDetail Birth { get; }

        bool HasPreloadedLeave { get; }
        bool HasContestedPreloadedLeave { get; }
        bool HasUncontestedPreloadedLeave { get; }
        bool HasUncontestedPreloadedSickLeave { get; }
        bool HasUncontestedPreloadedMaternityLeave { get; }

        /// <summary>
        /// Three sequences pair with the contested, uncontested-sick and uncontested-maternity
        /// flags. HasPreloadedLeave and HasUncontestedPreloadedLeave have no sequence of their own.
        /// </summary>
        IEnumerable<IPreloadedSpecialSituation> ContestedPreloadedLeaves { get; } 
        IEnumerable<IPreloadedSpecialSituation> UncontestedPreloadedSickLeaves { get; }
        IEnumerable<IPreloadedSpecialSituation> UncontestedPreloadedMaternityLeaves { get; }

        bool CanAddSickLeaveAnswer();
        bool CanAddBirthLeaveAnswer();
        bool CanUncontestPreloadedLeave(IPreloadedSpecialSituation preloadedLeave);

        void CopyFrom(ISickAndBirthStatement statement);
    }
}
