/*
 * Tracks the upload detail screen and the read screen opened from it, using two exit events.
 * Launch tags the detail screen. The archive and help clicks only set flags. The show, resend and
 * back clicks set an exit action and fill the main event with view model data and those flags.
 * Show also builds a separate read event and tags the read screen. When either screen exits, its
 * event is tagged with the destination and Reset clears the main event and both flags. Reset does
 * not rebuild the read event; only the show handler creates it.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Upload.Detail;

namespace prinevio.Sources.Analytics.Upload.Detail
{
    public class FollowUploadDetailAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<UploadDetailViewModel>
    {
        public const string JUSTIFICATIF_DETAIL = "Détail d'un justificatif";
        public const string JUSTIFICATIF_DETAIL_LECTURE = "Détail d'un justificatif Lecture";
        public const string EVT_ON_LEAVING = "Mes Justificatifs Détail";
        public const string READ_EVT_ON_LEAVING = "Mes Justificatifs Lecture";

        /// <summary>
        /// Main event for leaving the detail screen; created in Initialize and again after every
        /// tagged exit.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;
        /// <summary>
        /// Event for leaving the read screen; built anew on each show click.
        /// </summary>
        private FollowAnalyticsEvent _readExitEvent;
        /// <summary>
        /// Set by an archive click during the current visit and cleared by Reset; it feeds the
        /// archive attributes.
        /// </summary>
        private bool _hasJustArchived;
        /// <summary>
        /// Set by a help click and reported as "A cliqué sur l'aide" when the main event is loaded.
        /// </summary>
        private bool _helpButtonClicked;

        public FollowUploadDetailAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            FollowAnalytics.RegisterScreen<UploadDetailViewModel>("UploadDetailPageTracker.pageLaunched",
                HandlePageLaunched);
            FollowAnalytics.RegisterEvent<UploadDetailViewModel>("UploadDetailPageTracker.showButtonClicked",
                HandleShowButtonClicked);
            FollowAnalytics.RegisterEvent<UploadDetailViewModel>("UploadDetailPageTracker.resentButtonClicked",
                HandleResentButtonClicked);
            FollowAnalytics.RegisterEvent<UploadDetailViewModel>("UploadDetailPageTracker.archiveButtonClicked",
                HandleArchiveButtonClicked);
            FollowAnalytics.RegisterEvent<UploadDetailViewModel>("UploadDetailPageTracker.helpButtonClicked",
                HandleHelpButtonClicked);
            FollowAnalytics.RegisterEvent<UploadDetailViewModel>("UploadDetailPageTracker.goBack",
                HandleGoBack);
            // Creates the first main event, so the click handlers can write to it before any exit
            // has happened.
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _hasJustArchived = false;
            _helpButtonClicked = false;
        }

        public void HandlePageLaunched(UploadDetailViewModel vm) {
            FollowAnalytics.TagScreen(JUSTIFICATIF_DETAIL);
        }
        

        private void HandleShowButtonClicked(UploadDetailViewModel vm)
        {
            // The label is set before loading, but loading writes other keys only, so the order
            // does not matter here.
            _exitEvent.ExitAction = "Voir";
            LoadExitEvent(vm);

            // The read event carries the same page data as the main one but none of the archive or
            // help attributes.
            _readExitEvent = new FollowAnalyticsEvent(READ_EVT_ON_LEAVING);
            LoadEventForData(_readExitEvent, vm);
            // Tags the read screen as the one now shown, which is why a later exit can name
            // JUSTIFICATIF_DETAIL_LECTURE.
            FollowAnalytics.TagExitScreen(JUSTIFICATIF_DETAIL_LECTURE);
        }


        private void HandleResentButtonClicked(UploadDetailViewModel vm)
        {
            _exitEvent.ExitAction = "Renvoyer";
            LoadExitEvent(vm);
        }

        private void HandleArchiveButtonClicked(UploadDetailViewModel vm)
        {
            // Sets no exit action; the flag only affects the attributes written by a later show,
            // resend or back click.
            _hasJustArchived = true;
        }

        private void HandleHelpButtonClicked(UploadDetailViewModel vm)
        {
            _helpButtonClicked = true;
        }
        public void HandleGoBack(UploadDetailViewModel vm) {

            _exitEvent.ExitAction = "Back";
            LoadExitEvent(vm);
        }


        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == JUSTIFICATIF_DETAIL)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                // Leaving the detail screen resets the flags too, so an archive click counts only
                // within one visit.
                Reset();
            }
            else if(e.Info.ScreenName == JUSTIFICATIF_DETAIL_LECTURE)
            {
                TagExitEvent(_readExitEvent, e.Info.DestScreenName);
                // Leaving the read screen also resets the main event and flags, not just the read
                // event.
                Reset();
            }
        }

        private void LoadExitEvent(UploadDetailViewModel vm)
        {
            LoadEventForData(_exitEvent, vm);
            // Reports "Oui" when the upload was archived during this visit, even if vm.CanArchive
            // is now false.
            _exitEvent["Peut archiver"] = vm.CanArchive || _hasJustArchived ? "Oui" : "Non";
            _exitEvent["A archivé"] = _hasJustArchived ? "Oui" : "Non";
            _exitEvent["Peut renvoyer"] = vm.CanResend ? "Oui" : "Non";
            // The help counts as shown when the message has any non-whitespace text.
            _exitEvent["Aide affichée"] = string.IsNullOrWhiteSpace(vm.HelpMessage) ? "Non" : "Oui";
            _exitEvent["A cliqué sur l'aide"] = _helpButtonClicked ? "Oui" : "Non";
        }

        private void LoadEventForData(FollowAnalyticsEvent followAnalyticsEvent, UploadDetailViewModel vm) {

            // Blank or whitespace text becomes "N/A"; Statut below is copied as is, even when
            // empty.
            followAnalyticsEvent["Contexte"] = string.IsNullOrWhiteSpace(vm.ContextText) ? "N/A" : vm.ContextText;
            followAnalyticsEvent["Situation"] = string.IsNullOrWhiteSpace(vm.SituationText) ? "N/A" : vm.SituationText;
            followAnalyticsEvent["Type"] = string.IsNullOrWhiteSpace(vm.TypeText) ? "N/A" : vm.TypeText;
            followAnalyticsEvent["Statut"] = vm.StatusText;
            followAnalyticsEvent["Etat"] = vm.HasChangedStatus ? "Maj" : "Non maj";
        }
        

    }
}
