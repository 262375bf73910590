/*
 * Builds one exit event for the DAL document-type page. Launching the page tags the screen and
 * creates a fresh event. The cancel, back and next handlers write the exit action and the chosen
 * document label into that event. When this screen exits, the event is sent with the destination
 * and a new one is created. A button handler must run before the exit notification, or its action
 * is missing from the sent event.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest;

namespace prinevio.Sources.Analytics.Upload.DocumentTypeSelection.AllocationRequest
{
    public class FollowUploadAllocationRequestDocTypeAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<UploadAllocationRequestDocTypeViewModel>
    {
        public const string JUSTIFICATIF_NATURE_DAL = "Upload Nature document DAL";
        /// <summary>
        /// The leaving event shares its name with the screen.
        /// </summary>
        public const string EVT_ON_LEAVING = JUSTIFICATIF_NATURE_DAL;

        /// <summary>
        /// This stays null until the first page launch, so HandlePageLaunched must run before any
        /// button handler writes to it.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;

        public FollowUploadAllocationRequestDocTypeAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            RegisterScreen("UploadAllocationRequestDocTypePageTracker.pageLaunched", HandlePageLaunched);

            RegisterEvent("UploadAllocationRequestDocTypePageTracker.cancelButtonClicked", HandleCancelButtonClicked);
            RegisterEvent("UploadAllocationRequestDocTypePageTracker.goBackClicked", HandleGoBackClicked);
            RegisterEvent("UploadAllocationRequestDocTypePageTracker.nextButtonClicked", HandleNextButtonClicked);
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(JUSTIFICATIF_NATURE_DAL);
        }

        public void HandlePageLaunched(UploadAllocationRequestDocTypeViewModel vm)
        {
            Reset();

            FollowAnalytics.TagScreen(JUSTIFICATIF_NATURE_DAL);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from other screens are ignored, so only this page's event is sent and reset.
            if (e.Info.ScreenName == JUSTIFICATIF_NATURE_DAL)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);

                Reset();
            }
        }

        public void HandleCancelButtonClicked(UploadAllocationRequestDocTypeViewModel vm)
        {
            LoadExitEvent(vm, "Annuler");
        }

        public void HandleGoBackClicked(UploadAllocationRequestDocTypeViewModel vm)
        {
            LoadExitEvent(vm, "Back");
        }

        public void HandleNextButtonClicked(UploadAllocationRequestDocTypeViewModel vm)
        {
            LoadExitEvent(vm, "Poursuivre");
        }

        private void LoadExitEvent(UploadAllocationRequestDocTypeViewModel vm, string outputAction)
        {
            // When several buttons are pressed before the exit, the last one overwrites the action
            // and the label.
            _exitEvent.ExitAction = outputAction;

            _exitEvent["Contexte"] = "DAL";
            // A missing or blank label at any level of the chain is reported as "N/A".
            _exitEvent["Justificatif"] = string.IsNullOrWhiteSpace(vm.DocumentType?.Value?.Label) ? "N/A" : vm.DocumentType?.Value?.Label;
        }
    }
}
