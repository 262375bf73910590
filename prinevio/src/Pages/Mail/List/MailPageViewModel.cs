/*
 * View model for the mail list page. It turns the mail manager's loaded mails into one flat
 * observable list of month section headers, mail rows and an optional trailing load-next row. The
 * constructor subscribes to the manager's refresh and next-page events: a refresh clears and
 * rebuilds the whole list, while a next-page load appends to it in place, continuing the last
 * month when the new mails share it. Init must run before the first refresh ends, because the
 * refresh-end handler and RefreshMails read LoadingContext without a null check. Choosing a row
 * fetches its PDF inside a modal action, and the viewer's callback marks the mail read and
 * broadcasts that.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Core.ActionsManager;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Mail.List.ListItems;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Mail.Popup;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.StatusBars;
using SeldeTo.Core.Component.Navigation;
using Res = prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Mail.List
{
    public class MailPageViewModel : PePageViewModel<ILoginNavigationService>, IMailPageViewModel, IDisposable
    {
        /// <summary>
        /// Handed to the loading view built in Init as its duration argument; the value is zero.
        /// </summary>
        private const int MINIMAL_LOADING_DURATION_IS_HANDLED_IN_MANAGER = 0;

        private readonly ISessionManager _session;
        private readonly ILoginNavigationService _navigationService;
        private readonly IMailPopupService _mailPopupService;
        private readonly IModalActionsManager _modalActionManager;
        private readonly IMailManager _mailManager;
        private readonly IMailModel _mailModel;
        private readonly IMessenger _messenger;
        private readonly IPdfHelper _pdfHelper;
        private readonly IMailPageTracker _tracker;
        private readonly IStatusBarPilotService _statusBarPilot;

        /// <summary>
        /// Set only after a successful refresh, to Empty or MailList depending on whether the
        /// manager returned any mails.
        /// </summary>
        private MailPageState _pageState;
        private ObservableCollection<IMailItemViewModel> _mailList;
        private bool _disposed;

        public MailPageViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IStatusBarPilotService statusBarPilot,
            IMailPopupService mailPopupService,
            IModalActionsManager modalActionManager,
            IMailManager mailManager,
            IMailModel mailModel,
            IMessenger messenger,
            IPdfHelper pdfHelper,
            IMailPageTracker tracker) : base(navigationService)
        {
            _session = session;
            _navigationService = navigationService;
            _statusBarPilot = statusBarPilot;
            _mailPopupService = mailPopupService;
            _modalActionManager = modalActionManager;
            _mailManager = mailManager;
            _mailModel = mailModel;
            _messenger = messenger;
            _pdfHelper = pdfHelper;
            _tracker = tracker;
            // These subscriptions stay in place until Dispose removes them, so the manager keeps
            // calling into this instance until then.
            _mailManager.RefreshStart += HandleOnMailRefreshStarted;
            _mailManager.RefreshEnd += HandleOnMailRefreshEnded;
            _mailManager.NextPageLoadingEnded += HandleOnNextPageLoadingEnded;
            OpenFilterCommand = new ExclusiveCommand(async () => { await OpenFilterPage(); });
            // This one command instance is given to every MailItemViewModel that is created, so
            // tapping any row runs OpenMailAsPdfModal with that row.
            MailSelectedCommand = new ExclusiveCommand<MailItemViewModel>(async (mailItem) => { await OpenMailAsPdfModal(mailItem); });
            // Starting with an empty collection means bindings and the list handlers never see a
            // null MailList.
            MailList = new ObservableCollection<IMailItemViewModel>();
        }

        #region PePageViewModel lifecycle
        public override void OnAppearing()
        {
            // OnAppearing is too early (the IsTheDefaultTheme flag from previous
            // ViewModel is not resetted), as the force configuration is launched
            // from here.
            // But we need to report it if we really want our statusBarColors from
            // here and not from the last activated page.
            _statusBarPilot.ForceRefreshCurrentStatusBarConfiguration();
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public override Task GoBack()
        {
            _tracker.BackButtonClicked(this);
            // Cancelling here can make an in-flight PDF fetch end with TaskCanceledException,
            // which OpenMailAsPdf catches without showing an error.
            _mailManager.CancelPendingOperations();

            return base.GoBack();
        }
        #endregion

        #region IMailPageViewModel
        public ILoadingViewViewModel LoadingContext { get; private set; }

        public MailPageState PageState
        {
            get =>_pageState;
            internal set
            {
                // Raises the notification only on an actual change, so assigning the same state
                // again does not refresh bindings.
                if (_pageState != value)
                {
                    _pageState = value;
                    RaisePropertyChanged(nameof(PageState));
                }
            }
        }

        public string EmptyMailListTitle
        {
            get
            {
                // Picks the message for an empty result: a filtered search and an unfiltered
                // mailbox get different texts.
                if (_mailManager.HasActiveFilter)
                {
                    return Res.AppResources.MailNoResultWithFilterLabel;
                }
                return  Res.AppResources.MailNoResultLabel;
            }
        }

        public ObservableCollection<IMailItemViewModel> MailList
        {
            get => _mailList;
            internal set
            {
                // Reference equality is the test: refreshes always assign a new collection so the
                // view rebinds, while next-page loads change the existing collection in place and
                // never pass through here.
                if (!ReferenceEquals(_mailList, value))
                {
                    _mailList = value;
                    RaisePropertyChanged(nameof(MailList));
                }
            }
        }

        /// <summary>
        /// Both values are recomputed on every read; UpdateFilterIconSource raises change
        /// notifications for them together.
        /// </summary>
        public string FilterIconSource => GetFilterIconSource();
        public string AccessibleFilterDescription => GetAccessibleFilterDescription();
        public ICommand OpenFilterCommand { get; }
        internal ICommand MailSelectedCommand { get; }
        #endregion

        public void Init()
        {
            _mailManager.ResetMails();
            // The loading view receives RefreshMails as its loader, starts in LOADING, and gets
            // hooks that only report retry and report-an-issue clicks to the tracker.
            LoadingContext = new LoadingViewViewModel(_session, _navigationService, RefreshMails, MINIMAL_LOADING_DURATION_IS_HANDLED_IN_MANAGER, LoadingState.LOADING)
            {
                RetryHook = LoadingViewRetryHook,
                ReportAnIssueHook = LoadingViewReportAnIssueHook
            };
        }

        public void LoadNextPage()
        {
            _mailManager.LoadNextPage();
        }

        #region Update
        private void UpdateFilterIconSource()
        {
            RaisePropertyChanged(nameof(AccessibleFilterDescription));
            RaisePropertyChanged(nameof(FilterIconSource));
        }

        private string GetFilterIconSource()
        {
            // The icon shows only once loading has finished, and then only if a filter is active
            // or there are mails. An empty unfiltered mailbox gets no icon, but an empty filtered
            // result still shows the active icon so the filter can be changed.
            if (LoadingContext.CurrentLoadingState == LoadingState.LOADED &&
               (_mailManager.HasActiveFilter || PageState == MailPageState.MailList))
            {
                return _mailManager.HasActiveFilter ? "icon_filter_active" : "icon_filter_inactive";
            }
            return string.Empty;
        }

        private String GetAccessibleFilterDescription()
        {
            // The description follows the icon string, so it is empty whenever the icon is hidden.
            var icon = GetFilterIconSource();
            switch (icon)
            {
                case "icon_filter_active":
                    return Res.AppResources.MailAccessibleActiveFilterButton;
                case "icon_filter_inactive":
                    return Res.AppResources.MailAccessibleInactiveFilterButton;
            }
            return string.Empty;
        }
        #endregion

        #region Update handler
        private void HandleOnMailRefreshStarted(object sender, EventArgs a)
        {
            // The first refresh is started by the loading view's constructor, on another thread, and
            // may come before Init has kept the view; that one starts in LOADING.
            if (LoadingContext != null)
            {
                LoadingContext.CurrentLoadingState = LoadingState.LOADING;
            }
            // The old rows are dropped as soon as a refresh starts, so an ERROR result leaves an
            // empty list behind.
            MailList = new ObservableCollection<IMailItemViewModel>();
            UpdateFilterIconSource();
        }

        private void HandleOnMailRefreshEnded(object sender, DataRefreshedEventArgs args)
        {
            LoadingContext.CurrentLoadingState = args.SuccessfullyRefreshed ? LoadingState.LOADED : LoadingState.ERROR;
            if (args.SuccessfullyRefreshed)
            {
                // The page state is decided from the manager's full Mails list: zero mails means
                // Empty, anything else means MailList.
                PageState = (_mailManager.Mails.Count == 0) ? MailPageState.Empty : MailPageState.MailList;
                if (PageState == MailPageState.MailList)
                {
                    BuildMailItems(_mailManager.Mails, _mailManager.HasMoreMail);
                }
                else if (PageState == MailPageState.Empty)
                {
                    // AppResources.Culture must be updated somewhere. ResxLocalizationManager does not seem to
                    // update it.
                    // Probably a better implementation should be provided, but for the while, we need a
                    // refresh.
                    RaisePropertyChanged(nameof(EmptyMailListTitle));
                }
                UpdateFilterIconSource();
            }
        }

        internal void LoadingViewRetryHook()
        {
            _tracker.RetryClicked(this);
        }

        internal void LoadingViewReportAnIssueHook()
        {
            _tracker.ReportAnIssueClicked(this);
        }

        private void HandleOnNextPageLoadingEnded(object sender, PageLoadingEndedEventArgs args)
        {
            if (!args.SuccessfullyLoaded)
            {
                MakeReloadButtonAppear();
                return;
            }
            // The tracker is told about a load-more action only when the page loaded successfully.
            _tracker.LoadMoreResultClicked(this);

            // The load-next row is always the last entry, so its index is captured before anything
            // is appended. It is removed only at the end, after the new rows and any new load-next
            // row have been added. For example, with ten entries the old row sits at index 9; five
            // rows and a new load-next row are appended, and then index 9 is removed.
            var loadMoreViewIndex = MailList.Count - 1;
            // A load-next row only exists after a successful refresh with at least one mail, so at
            // least one mail row is present here.
            var lastVisibleMailItem = (MailItemViewModel) MailList.Last(item => item is MailItemViewModel);

            var lastVisibleMailGroup = GetMonthGroup(lastVisibleMailItem.Mail);
            // Mails holds every page loaded so far; skipping to NextPageStartIndex keeps only the
            // new page. GroupBy keeps the order in which each month first appears.
            var newMailsGroups = _mailManager.Mails
                .Skip(args.NextPageStartIndex)
                .GroupBy(GetMonthGroup)
                .ToList();

            // An empty new page adds nothing, and the method returns before the load-next row is
            // removed.
            if (newMailsGroups.Count == 0)
            {
                return;
            }

            // first new element may continue current (ex-last) month group
            var firstNewMailsItems = Enumerable.Empty<IMailItemViewModel>();

            var firstNewMailGroup = newMailsGroups[0];
            // 2 cases:
            // - new elements are a splitted in two (before and after the load next button)
            // - new elements are really new months
            if (firstNewMailGroup.Key == lastVisibleMailGroup)
            {
                firstNewMailsItems = CreateMailItemViewModels(firstNewMailGroup);
                newMailsGroups.RemoveAt(0);
            }
            else
            {
                // A new month starts right after the last shown row. Its header already draws a
                // line, so that row's own bottom separator is hidden.
                lastVisibleMailItem.IsSeparatorVisible = false;
            }

            // Folds each new month section onto the continuation rows. AppendMonthGroupSection
            // hides the separator of the last row before each header.
            var loadedItems = newMailsGroups
                .Select(CreateMonthGroupSection)
                .Aggregate(firstNewMailsItems, AppendMonthGroupSection);

            foreach (var loadedItem in loadedItems)
            {
                MailList.Add(loadedItem);
            }

            if (_mailManager.HasMoreMail)
            {
                // A new load-next row is added only while the manager reports more mail; otherwise
                // the list ends with the last mail row.
                MailList.Add(new MailLoadNextViewModel(LoadNextPage));
            }

            MailList.RemoveAt(loadMoreViewIndex);
        }

        private void BuildMailItems(IList<MailSummary> mailSummaries, bool hasMoreMails)
        {
            // Example: mails sent on the 12th and 3rd of one month and the 20th of the month
            // before produce [header A, mail, mail without separator, header B, mail]. The final
            // ToList fixes these instances, so the separator flags set while folding stay on the
            // objects that get displayed.
            var itemsToAdd = mailSummaries.GroupBy(GetMonthGroup)
                .Select(CreateMonthGroupSection)
                .Aggregate(Enumerable.Empty<IMailItemViewModel>(), AppendMonthGroupSection)
                .ToList();

            if (itemsToAdd.Count > 0)
            {
                // Only the very first header is flagged, so it can be styled differently from the
                // headers between months.
                if (itemsToAdd.First() is MailSectionViewModel firstSection)
                {
                    firstSection.IsFirstSection = true;
                }
            }

            // A trailing load-next row is added when the manager has more mail; otherwise the last
            // mail row hides its separator because nothing follows it.
            if (hasMoreMails)
            {
                itemsToAdd.Add(new MailLoadNextViewModel(LoadNextPage));
            }
            else if (itemsToAdd.Count > 0)
            {
                if (itemsToAdd.Last() is MailItemViewModel mailItem) mailItem.IsSeparatorVisible = false;
            }

            MailList = new ObservableCollection<IMailItemViewModel>(itemsToAdd);
        }

        private DateTime GetMonthGroup(MailSummary mail)
        {
            // A null summary is grouped under default(DateTime) instead of throwing.
            if (mail == null)
            {
                return default(DateTime);
            }
            // Any day and time within a month maps to midnight on the 1st of that month, so every
            // mail from that month shares one grouping key.
            return new DateTime(mail.SentDate.Year, mail.SentDate.Month, 1);
        }

        private IEnumerable<IMailItemViewModel> CreateMonthGroupSection(IGrouping<DateTime, MailSummary> group)
        {
            IEnumerable<IMailItemViewModel> section = CreateMailItemViewModels(group);
            // Each section is its header followed by its mail rows. The rows come from a deferred
            // Select, so new view models are created each time the section is enumerated, until a
            // ToList fixes them.
            return Enumerables.Of<IMailItemViewModel>(new MailSectionViewModel(group.Key)).Concat(section);
        }

        private IEnumerable<IMailItemViewModel> CreateMailItemViewModels(IEnumerable<MailSummary> mailSummaries)
        {
            return mailSummaries.Select(mailSummary => CreateMailItemViewModel(mailSummary));
        }

        private MailItemViewModel CreateMailItemViewModel(MailSummary mailSummmary, bool isSeparatorVisible = true)
        {
            // Rows default to showing their bottom separator; the list builders turn it off where
            // a header or the end of the list follows.
            return new MailItemViewModel(mailSummmary, MailSelectedCommand) { IsSeparatorVisible = isSeparatorVisible };
        }

        /// <summary>
        /// Used as the Aggregate step. It copies the accumulated items into a list first, so the
        /// row whose separator is turned off is the same object that ends up in the result and not
        /// a fresh one from the deferred Select.
        /// </summary>
        private IEnumerable<IMailItemViewModel> AppendMonthGroupSection(IEnumerable<IMailItemViewModel> collection, IEnumerable<IMailItemViewModel> groupSection)
        {
            // Little trick to make month separator visible: all mail list items present a bottom separator,
            // while the first item in the month group does not require it, since it's already present in the
            // separator on top.
            var items = collection.ToList();
            if (items.Any())
            {
                if (items.Last() is MailItemViewModel mailItem) mailItem.IsSeparatorVisible = false;
            }
            return items.Concat(groupSection);
        }

        private void MakeReloadButtonAppear()
        {
            // After a failed next-page load, the trailing load-next row stops showing loading so
            // it can be tapped again. Nothing happens if the last entry is not that row.
            if (MailList.Last() is MailLoadNextViewModel lastItem)
            {
                lastItem.IsLoading = false;
            }
        }

        private void MarkMailAsRead(MailItemViewModel mailItem)
        {
            MailSummary item = mailItem.Mail;
            // Only an unread mail triggers the model notification, the read-date update and the
            // messenger broadcast, so opening it again sends nothing.
            if (!item.IsRead)
            {
                _mailModel.NotifyMailDidRead(item.IdDocument);
                UpdateReadDate(mailItem);
                _messenger.Send(new MailDidReadMessage(this, item.IdDocument));
            }
        }

        private void UpdateReadDate(MailItemViewModel item)
        {
            // Records only the date part of the current clock as the read date.
            item.Mail.ReadDate = CurrentClock.Now.Date;
            // The row is replaced by a new view model at the same index, keeping its separator
            // flag, so the collection raises a replace notification and the row is rebuilt from
            // the updated summary.
            var refreshedItem = CreateMailItemViewModel(item.Mail, item.IsSeparatorVisible);
            MailList[MailList.IndexOf(item)] = refreshedItem;

        }
        #endregion

        #region Refresh
        private async Task<LoadingViewNextState> RefreshMails()
        {
            await _mailManager.Refresh();
            // Reports whatever state LoadingContext holds after the refresh;
            // HandleOnMailRefreshEnded sets it to LOADED or ERROR.
            return new LoadingViewNextState(LoadingContext.CurrentLoadingState);
        }
        #endregion

        #region Navigation
        private async Task OpenFilterPage()
        {
            _tracker.FilterButtonClicked(this);
            await NavigationService.NavigateToModal("MailFilterPage");
        }

        private async Task OpenMailAsPdfModal(MailItemViewModel mailItem)
        {
            // The fetch runs as a modal action with the loading label, and a false result leads to
            // the unavailable-mail popup.
            var success = await _modalActionManager.ExecuteModalAction(async () => await OpenMailAsPdf(mailItem), Res.AppResources.Loading);
            if (!success)
            {
                await _mailPopupService.ShowUnavailableErrorPopup();
            }
        }

        private async Task<bool> OpenMailAsPdf(MailItemViewModel mailItem)
        {
            // A cancelled fetch, such as one stopped by GoBack, returns true so that no error
            // popup appears after leaving the page.
            try
            {
                MailSummary mail = mailItem.Mail;

                var pdfContent = await _mailManager.GetPdfContent(mail.IdDocument);

                if (pdfContent != null)
                {
                    _tracker.MailDetailClicked(this, mail);
                    // The file name is the mail's model label followed by its sent date in
                    // yyyyMMdd form. The mail is marked read only when the PDF helper invokes the
                    // callback.
                    _pdfHelper.OpenPdf(pdfContent, string.Format("{0} {1:yyyyMMdd}.pdf", mail.ModelLabel, mail.SentDate), () =>
                    {
                        MarkMailAsRead(mailItem);
                    });
                }
                // No PDF content counts as a failure, which makes the caller show the unavailable
                // popup.
                return pdfContent != null;
            }
            catch (TaskCanceledException)
            {
                // ignore, don't show error: forbidden operation past navigation
                return true;
            }
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The only managed cleanup is removing the three manager event handlers. The _disposed
        /// flag turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _mailManager.RefreshStart -= HandleOnMailRefreshStarted;
                    _mailManager.RefreshEnd -= HandleOnMailRefreshEnded;
                    _mailManager.NextPageLoadingEnded -= HandleOnNextPageLoadingEnded;
                }
                _disposed = true;
            }
        }
        #endregion
    }
}
