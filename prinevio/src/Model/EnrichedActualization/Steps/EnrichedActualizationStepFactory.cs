/*
 * Builds the steps and sub-steps of an enriched actualization declaration. The constructor
 * receives six collaborators once and keeps them. Each Create method then returns a new step wired
 * with the subset it needs, so steps from one factory share those collaborators but no state of
 * their own. The activities step gets both assemblers and the comparator, the job-search sub-step
 * gets its actions assembler, and the other-actions sub-step gets the statement factory and its
 * assembler. Only the maintain-registration step takes per-call data: the declaration period and
 * the user's gender.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch;
using System;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public class EnrichedActualizationStepFactory : IEnrichedActualizationStepFactory
    {
        private readonly IActivityPeriodAnswerDetailAssembler _activityPeriodAnswerDetailAssembler;
        private readonly IPreloadedActivityAssembler _preloadedActivityAssembler;
        private readonly IActivityPeriodAnswerDetailComparator _activityPeriodAnswerDetailComparator;
        private readonly IJobSearchActionsAssembler _jobSearchActionsAssembler;
        private readonly IMyOtherActionsAssembler _myOtherActionsAssembler;
        private readonly IMyOtherActionsStatementFactory _myOtherActionsStatementFactory;

        public EnrichedActualizationStepFactory(
            IActivityPeriodAnswerDetailAssembler activityPeriodAnswerDetailAssembler,
            IPreloadedActivityAssembler preloadedActivityAssembler,
            IActivityPeriodAnswerDetailComparator activityPeriodAnswerDetailComparator,
            IJobSearchActionsAssembler jobSearchActionsAssembler,
            IMyOtherActionsAssembler myOtherActionsAssembler,
            IMyOtherActionsStatementFactory myOtherActionsStatementFactory)
        {
            _activityPeriodAnswerDetailAssembler = activityPeriodAnswerDetailAssembler;
            _preloadedActivityAssembler = preloadedActivityAssembler;
            _activityPeriodAnswerDetailComparator = activityPeriodAnswerDetailComparator;
            _jobSearchActionsAssembler = jobSearchActionsAssembler;
            _myOtherActionsAssembler = myOtherActionsAssembler;
            _myOtherActionsStatementFactory = myOtherActionsStatementFactory;
        }

        public IMyActivitiesStep CreateMyActivitiesStep()
        {
            // A fresh step is built on each call, with the three collaborators passed in the order
            // the MyActivitiesStep constructor expects.
            return new MyActivitiesStep(_activityPeriodAnswerDetailAssembler, _preloadedActivityAssembler, _activityPeriodAnswerDetailComparator);
        }

        public IMyJobSearchActionsSubStep CreateMyJobSearchSubStep()
        {
            return new MyJobSearchActionsSubStep(_jobSearchActionsAssembler);
        }

        public IMyOtherActionsSubStep CreateOtherActionsSubStep()
        {
            // The argument order differs from the field order: the statement factory comes first
            // and the assembler second, matching the MyOtherActionsSubStep constructor.
            return new MyOtherActionsSubStep(_myOtherActionsStatementFactory, _myOtherActionsAssembler);
        }

        public IMaintainRegistrationStep CreateMaintainRegistrationStep(DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate, Gender userGender)
        {
            // Dates and gender are not kept on the factory. They go straight into the new step,
            // which uses them for its question label and answer detail.
            return new MaintainRegistrationStep(declarationPeriodStartDate, declarationPeriodEndDate, userGender );
        }
    }
}
