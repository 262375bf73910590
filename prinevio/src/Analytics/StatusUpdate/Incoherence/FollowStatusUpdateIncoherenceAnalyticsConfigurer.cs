/*
 * Records one FollowAnalytics event each time the user leaves the incoherence step of the status
 * update. Initialize wires the page tracker's launch event and three button events to handlers.
 * Launching the page resets the pending event, picks a status from the view model and tags the
 * screen, and each button records its exit action and the error count. When that screen is exited,
 * the status is added, the event is tagged with the destination screen and then replaced by a
 * fresh one, with _exitEvent and _status shared between these steps.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Incoherence;

namespace prinevio.Sources.Analytics.StatusUpdate.Incoherence
{
    public class FollowStatusUpdateIncoherenceAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateIncoherenceViewModel>
    {
        /// <summary>
        /// Used both to tag the screen on launch and to recognise its exit, so the two must match
        /// for the exit event to be sent.
        /// </summary>
        public const string INCOHERENCES = "Actualisation 3/4 Incohérence";
        public const string EVT_ON_LEAVING = "Actualisation 3/4 - incohérences";

        private FollowAnalyticsEvent _exitEvent;
        private string _status;

        public FollowStatusUpdateIncoherenceAnalyticsConfigurer() : base() { }

        public FollowStatusUpdateIncoherenceAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics) { }

        public override void Initialize()
        {
            base.Initialize();
            RegisterScreen("StatusUpdateIncoherencePageTracker.pageLaunched", HandlePageLaunched);
            
            RegisterEvent("StatusUpdateIncoherencePageTracker.confirmButtonClicked", HandleConfirmed);
            RegisterEvent("StatusUpdateIncoherencePageTracker.goBack", HandleGoBack);
            RegisterEvent("StatusUpdateIncoherencePageTracker.editButtonClicked", HandleEdited);
            // Creates the first event so a button handler reached before any launch has an event
            // to write into.
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _status = "premiereSaisie";
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        { 

            if (e.Info.ScreenName == INCOHERENCES)
            {
                _exitEvent["EtatActu"] = _status;

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                // A fresh event for the next visit; without it a previous exit action or error
                // count would carry over.
                Reset();
            }
        }

        public void HandlePageLaunched(StatusUpdateViewModelBase vm)
        {
            Reset();
            if (vm.IsUpdateAvailable)
            {
                _status = "modification";
            }
            else
            {
                _status = "premiereSaisie";
            }
            FollowAnalytics.TagScreen(INCOHERENCES);
        }

        public void HandleConfirmed(StatusUpdateIncoherenceViewModel vm)
        {
            _exitEvent.ExitAction = "Confirmer";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoBack(StatusUpdateIncoherenceViewModel vm)
        {
            _exitEvent.ExitAction = "Back";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleEdited(StatusUpdateIncoherenceViewModel vm)
        {
            _exitEvent.ExitAction = "Modifier";
            LoadExitEventWithDeclaration(vm);
        }

        private void LoadExitEventWithDeclaration(StatusUpdateIncoherenceViewModel vm)
        {
            _exitEvent["Nb incohérences"] = vm.IncoherenceErrors != null ? vm.IncoherenceErrors.Count.ToString() : "N/A";
        }

    }
}
