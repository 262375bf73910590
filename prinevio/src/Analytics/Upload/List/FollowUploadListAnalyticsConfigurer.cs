/*
 * Gathers one FollowAnalytics exit event per visit to the upload list, spanning its sent and
 * archived tabs and the notification consent prompt. Handlers count load-more clicks per tab, note
 * whether help or the archived tab was opened, and keep the push consent answer. Navigation
 * handlers set the exit action and snapshot list sizes from the sent and archived models through
 * LoadExitEvent. When the user leaves the list for another screen, HandleScreenExiting adds the
 * counters and an error flag, tags the event with the destination and clears all state.
 */
using System.Linq;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Upload.List;
using prinevio.Sources.Pages.Upload.List.Archived;
using prinevio.Sources.Pages.Upload.List.NotificationsConsent;
using prinevio.Sources.Pages.Upload.List.Sent;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.DI;

namespace prinevio.Sources.Analytics.Upload.List
{
    public class FollowUploadListAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<UploadListViewModel>
    {
        public const string JUSTIFICATIF_LISTE = "Liste des justificatifs";
        public const string EVT_ON_LEAVING = "Mes Justificatifs Liste";

        private readonly IUploadSentModel _sentModel;
        private readonly IUploadArchivedModel _archivedModel;
        
        private FollowAnalyticsEvent _exitEvent;

        private int  _nbLoadMoreResultSent;
        private int _nbLoadMoreResultArchived;
        private bool _helpClicked;
        private bool _archivedPageLaunched;
        /// <summary>
        /// Null while the consent prompt has not been answered in this visit; reported as N/A, as
        /// Oui for true and as Non for false.
        /// </summary>
        private bool? _hasConsentPush;

        public FollowUploadListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IUploadSentModel sentModel, IUploadArchivedModel archivedModel) : base(followAnalytics)
        {
            _sentModel = sentModel;
            _archivedModel = archivedModel;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The unqualified RegisterScreen and RegisterEvent calls take handlers on
            // UploadListViewModel; the FollowAnalytics calls cover handlers on the tab view
            // models, on the summary and flag pair, or with no argument.
            RegisterScreen(UploadListPageTracker.PageLaunchedKey, HandlePageLaunched);
            
            FollowAnalytics.RegisterEvent<UploadSentListViewModel>(
                UploadListPageTracker.LoadMoreResultSentClickedKey, HandleLoadMoreResultSentClicked);
            FollowAnalytics.RegisterEvent<UploadArchivedListViewModel>(
                UploadListPageTracker.LoadMoreResultArchivedClickedKey, HandleLoadMoreResultArchivedClicked);
            // Detail clicks carry the chosen summary and whether it came from the archived tab;
            // LoadExitEvent writes both into the exit event.
            FollowAnalytics.RegisterEvent<UploadSummary, bool>(
                UploadListPageTracker.DetailClickedKey, HandleDetailClicked
            );
            FollowAnalytics.RegisterScreen<UploadArchivedListViewModel>(
                UploadArchivedListPageTracker.PageLaunchedKey, HandleArchivedPageLaunched
            );
            RegisterEvent(UploadListPageTracker.GoBackClickedKey, HandleBackButtonClicked);
            RegisterEvent(UploadListPageTracker.GoToUploadClickedKey, HandleGoToUploadClicked);
            RegisterEvent(UploadListPageTracker.HelpClickedKey, HandleHelpClicked);
            // Keyed by a literal string, which has to match exactly the key the tracker raises for
            // this handler to run.
            FollowAnalytics.RegisterEvent("UploadListPageTracker.reportAnIssueClicked", HandleReportAnIssueClicked);
            
            FollowAnalytics.RegisterEvent(NotificationsConsentPageTracker.ConsentClickedKey, HandleConsentNotificationClicked);
            FollowAnalytics.RegisterEvent(NotificationsConsentPageTracker.RefuseClickedKey, HandleRefuseNotificationClicked);

            Reset();
        }
        
        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _nbLoadMoreResultSent = 0;
            _nbLoadMoreResultArchived = 0;
            _helpClicked = false;
            _archivedPageLaunched = false;
            _hasConsentPush = null;
        }
        
        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Clean env si on quitte la page
            if (e.Info.ScreenName == JUSTIFICATIF_LISTE && e.Info.DestScreenName != JUSTIFICATIF_LISTE)
            {
                // Counters are written only here, so three Voir plus taps on the sent tab during
                // one visit report 3.
                _exitEvent["Nb Voir plus envoyés"] = _nbLoadMoreResultSent;
                _exitEvent["Nb Voir plus archivés"] = _nbLoadMoreResultArchived;
                _exitEvent["A consulté l'aide"] = _helpClicked ? "Oui" : "Non";
                _exitEvent["A consulté onglet Archivés"] = _archivedPageLaunched ? "Oui" : "Non";
                // The sent list view model is resolved from the dependency resolver at exit time.
                // If it resolves to null, the Est en erreur key is not set at all; a null
                // LoadingContext counts as Non.
                var loadingContext = DependencyResolver.Current.Resolve<UploadSentListViewModel>();
                if (loadingContext != null)
                {
                    _exitEvent["Est en erreur"] =
                        loadingContext.LoadingContext != null &&
                        loadingContext.LoadingContext.CurrentLoadingState == LoadingState.ERROR ? "Oui" : "Non";
                }

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                // Zeroes the counters and clears the consent answer so the next visit starts
                // fresh; HandlePageLaunched does not reset, so this is where state gets cleared.
                Reset();
            }
        }
        
        public void HandlePageLaunched(UploadListViewModel vm)
        {
            FollowAnalytics.TagScreen(JUSTIFICATIF_LISTE);
        }
        
        public void HandleLoadMoreResultSentClicked(UploadSentListViewModel vm)
        {
            _nbLoadMoreResultSent++;
        }
        
        public void HandleLoadMoreResultArchivedClicked(UploadArchivedListViewModel vm)
        {
            _nbLoadMoreResultArchived++;
        }

        public void HandleHelpClicked(UploadListViewModel vm)
        {
            _helpClicked = true;
        }

        public void HandleArchivedPageLaunched(UploadArchivedListViewModel vm)
        {
            _archivedPageLaunched = true;
        }
        
        public void HandleDetailClicked(UploadSummary summary, bool isArchived)
        {
            LoadExitEvent("Consulter", summary, isArchived);
        }
        
        public void HandleBackButtonClicked(UploadListViewModel vm)
        {
            LoadExitEvent("Back");
        }
        
        public void HandleGoToUploadClicked(UploadListViewModel vm)
        {
            LoadExitEvent("Envoyer");
        }

        public void HandleReportAnIssueClicked()
        {
            LoadExitEvent("Signaler un problème");
        }

        public void HandleConsentNotificationClicked()
        {
            _hasConsentPush = true;
        }
        
        public void HandleRefuseNotificationClicked()
        {
            _hasConsentPush = false;
        }

        /// <summary>
        /// Called by each navigation handler; every call overwrites the action and detail fields,
        /// so only the last action before exit is reported.
        /// </summary>
        private void LoadExitEvent(
            string outputAction, 
            UploadSummary summary = null, 
            bool isArchived = false
        )
        {
            _exitEvent.ExitAction = outputAction;
            // With a summary, the detail fields describe it: for example, an archived item with a
            // null Status and a changed status gives Archivé, N/A and Maj. Without a summary, all
            // three fields are N/A.
            if (summary != null)
            {
                _exitEvent["SortieDetail Nature"] = isArchived ? "Archivé" : "Envoyé";
                _exitEvent["SortieDetail Statut"] = summary.Status != null ? summary.Status.Label : "N/A" ;
                _exitEvent["SortieDetail Etat"] = summary.HasChangedStatus ? "Maj" : "Non maj";
            }
            else
            {
                _exitEvent["SortieDetail Nature"] = "N/A";
                _exitEvent["SortieDetail Statut"] = "N/A";
                _exitEvent["SortieDetail Etat"] = "N/A";
            }

            // Sent counts are only written when the list exists, so with a null list those keys
            // stay absent or keep values from an earlier call in the same visit; a list of five
            // items with two changed gives 2 and 5.
            if (_sentModel.DataList != null)
            {
                _exitEvent["Nb doc maj affichés envoyés"] = _sentModel.DataList.Count(arg => arg.HasChangedStatus);
                _exitEvent["Nb total affichés envoyés"] = _sentModel.DataList != null ? _sentModel.DataList.Count : 0;
            }
            _exitEvent["Nb total affichés archivés"] = _archivedModel.DataList != null ? _archivedModel.DataList.Count : 0;
            // HasNext false means every page was loaded, which is reported as Oui.
            _exitEvent["A tout affiché envoyés"] = _sentModel.HasNext ? "Non" : "Oui";
            _exitEvent["A tout affiché archivés"] = _archivedModel.HasNext ? "Non" : "Oui";
            _exitEvent["Consentement notifications"] = !_hasConsentPush.HasValue ? "N/A" :_hasConsentPush.Value ? "Oui" : "Non";
        }
    }
}
