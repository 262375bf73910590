/*
 * Reports maternity leave page analytics through the analytics proxy. Launching the page sends a
 * screen view carrying the view model. Going back, saving and deleting each send an event tagged
 * with the MaternityLeave detail type.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave
{
    public class DacMaternityLeavePageTracker : IDacMaternityLeavePageTracker
    {
        /// <summary>
        /// These keys are the names analytics receives, so renaming one changes what is reported.
        /// </summary>
        public const string PageLaunchedKey = "DacMaternityLeavePageTracker.pageLaunched";
        public const string GoBackKey = "DacMaternityLeavePageTracker.goBack";
        public const string OnLeaveModifiedKey = "DacMaternityLeavePageTracker.leaveModified";
        public const string OnLeaveDeletedKey = "DacMaternityLeavePageTracker.leaveDeleted";

        private readonly IAnalyticsProxy _proxy;

        public DacMaternityLeavePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IDacMaternityLeavePageViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackKey, SickAndBirthAnswerDetailType.MaternityLeave);
        }
        public void LeaveModifiedClicked()
        {
            _proxy.Event(OnLeaveModifiedKey, SickAndBirthAnswerDetailType.MaternityLeave);
        }

        public void LeaveDeletedClicked()
        {
            _proxy.Event(OnLeaveDeletedKey, SickAndBirthAnswerDetailType.MaternityLeave);
        }
    }
}
