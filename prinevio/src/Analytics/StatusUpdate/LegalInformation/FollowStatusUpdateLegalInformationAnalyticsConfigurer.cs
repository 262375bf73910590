/*
 * Records one FollowAnalytics event each time the user leaves the legal information step. On
 * launch the handler resets the pending event, derives a status from the view model's update flags
 * and tags one of two screen names, while the next, back and cancel handlers only set the exit
 * action. Exiting under either of those two screen names adds the status to the event, tags it
 * with the destination screen and resets it for the next visit.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.LegalInformation;

namespace prinevio.Sources.Analytics.StatusUpdate.LegalInformation
{
    public class FollowStatusUpdateLegalInformationAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateLegalInformationViewModel>
    {
        public const string MENTION_LEGALES = "Actualisation 1/4";
        /// <summary>
        /// Tagged instead of MENTION_LEGALES when an update is available; HandleScreenExiting
        /// matches both names, so both variants end in an exit event.
        /// </summary>
        public const string MENTION_LEGALES_MODIFICATION = "Actualisation 1/4 Modifier";
        public const string EVT_ON_LEAVING = "Actualisation 1/4";
        private FollowAnalyticsEvent _exitEvent;
        private string _status;

        public FollowStatusUpdateLegalInformationAnalyticsConfigurer() : base() { }

        public FollowStatusUpdateLegalInformationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics) { }

        public override void Initialize()
        {
            base.Initialize();
            RegisterScreen("StatusUpdateLegalInformationPageTracker.pageLaunched", HandlePageLaunched);

            RegisterEvent("StatusUpdateLegalInformationPageTracker.goToNextPage", HandleGoToNext);
            RegisterEvent("StatusUpdateLegalInformationPageTracker.goBack", HandleGoBack);
            RegisterEvent("StatusUpdateLegalInformationPageTracker.cancelClicked", HandleCancelled);
            // Ensures a handler that runs before any launch has an event to write into.
            Reset();
        }

        private void Reset()
        {
            // The event name comes from MENTION_LEGALES, which holds the same text as
            // EVT_ON_LEAVING.
            _exitEvent = new FollowAnalyticsEvent(FollowStatusUpdateLegalInformationAnalyticsConfigurer.MENTION_LEGALES);
            _status = "premiereSaisie";
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {

            if (e.Info.ScreenName == FollowStatusUpdateLegalInformationAnalyticsConfigurer.MENTION_LEGALES
                || e.Info.ScreenName == MENTION_LEGALES_MODIFICATION )
            {
                _exitEvent["EtatActu"] = _status;

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        /// <summary>
        /// The flags are checked in a fixed order and the first true one wins, e.g. a view model
        /// with both IsUpdateAvailable and IsUpdateClosed set gets "modification" and the Modifier
        /// screen name. Only the modification case tags a different screen; every other status
        /// shares MENTION_LEGALES.
        /// </summary>
        public void HandlePageLaunched(StatusUpdateLegalInformationViewModel vm)
        {
            Reset();
            if (vm.IsUpdateAvailable)
            {
                _status = "modification";
                FollowAnalytics.TagScreen(MENTION_LEGALES_MODIFICATION);
                return;
            }
            if (vm.IsUpdateProcessedOrDone)
            {
                _status = "actuBloquée";
                FollowAnalytics.TagScreen(FollowStatusUpdateLegalInformationAnalyticsConfigurer.MENTION_LEGALES);
                return;
            }
            if (vm.IsUpdateClosed)
            {
                _status = "actuFermée";
                FollowAnalytics.TagScreen(FollowStatusUpdateLegalInformationAnalyticsConfigurer.MENTION_LEGALES);
                return;
            }
            if (vm.IsUpdateImpossible)
            {
                _status = "actuImpossible";
                FollowAnalytics.TagScreen(FollowStatusUpdateLegalInformationAnalyticsConfigurer.MENTION_LEGALES);
                return;
            }
            _status = "premiereSaisie";
            FollowAnalytics.TagScreen(FollowStatusUpdateLegalInformationAnalyticsConfigurer.MENTION_LEGALES);
        }

        public void HandleGoToNext(StatusUpdateLegalInformationViewModel vm)
        {
            _exitEvent.ExitAction = "Poursuivre";
        }

        public void HandleGoBack(StatusUpdateLegalInformationViewModel vm)
        {
            _exitEvent.ExitAction = "Back";
        }

        public void HandleCancelled(StatusUpdateLegalInformationViewModel vm)
        {
            _exitEvent.ExitAction = "Annuler";
        }
    }
}
