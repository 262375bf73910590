/*
 * Drives a mail timeline page by turning the mail model's list into dated, grouped timeline cells
 * and exposing the page's state and commands. The constructor subscribes to the model's property
 * changes, and Cleanup removes that subscription. A change of MailsList rebuilds the sections
 * through BuildMailsList, and the other changes re-raise the bound properties that depend on them.
 * Selecting a cell fetches the full mail, opens its PDF and then marks the cell read in the model,
 * in the cell and through a messenger broadcast. Further commands open the filter modal and load
 * the next page of mails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Agencies.Utils;
using prinevio.Sources.Pages.Component.Timeline.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Mail.Dto;
using prinevio.Sources.Services.Pages.Enum;
using prinevio.Sources.Services.Pdf;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using Serilog;
using NormeZo.Commons.Components.ZaltevanListView.Impl;
using NormeZo.Commons.Services;
using NormeZo.Commons.Utils;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Mail.List
{
    public class MailListViewModel : PeViewModelBase
    {
        // Dependencies
        private readonly MailListPageTracker _tracker;
        private readonly IModalActionsManager _modalActionManager;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly IMailModel _mailModel;
        private readonly IPdfHelper _pdfHelper;
        private readonly IDialogManager _dialogManager;
        private readonly IDeviceProxyService _deviceProxy;
        private readonly IFeaturesPagesService<Feature> _featuresPagesService;
        private readonly IMessenger _messenger;

        // Internal state
        private TimelineListViewData _mailTimelineData;
        private ILogger Logger = Log.ForContext<MailListViewModel>();
        /// <summary>
        /// Supplies the section key for each timeline cell; BuildMailsList groups cells by this
        /// key.
        /// </summary>
        private readonly MailGroupProvider _groupProvider = new MailGroupProvider();

        public MailListViewModel(ISessionManager<IPeUser> session,
                                 IPeLoginNavigationService<IPeUser> navigationService,
                                 IMailModel mailModel,
                                 IModalActionsManager modalActionManager,
                                 IPdfHelper pdfHelper,
                                 IDialogManager dialogManager,
                                 MailListPageTracker tracker,
                                 IMessenger messenger,
                                 IFeaturesPagesService<Feature> featuresPagesService,
                                 ILoadingIndicatorManager loadingIndicatorManager,
                                 IDeviceProxyService deviceProxy)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _messenger = messenger;
            _mailModel = mailModel;
            _modalActionManager = modalActionManager;
            _loadingIndicatorManager = loadingIndicatorManager;
            _pdfHelper = pdfHelper;
            _deviceProxy = deviceProxy;
            _dialogManager = dialogManager;
            _featuresPagesService = featuresPagesService;

            // Created up front so that HasMails and BuildMailsList have a timeline object to work
            // on before the first rebuild.
            _mailTimelineData = new TimelineListViewData(_deviceProxy);

            // This handler must be detached in Cleanup; while attached, the model keeps this view
            // model reachable and keeps triggering rebuilds.
            _mailModel.PropertyChanged += HandleOnMailMailModelPropertyChanged;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Detaches the handler attached in the constructor, so a cleaned-up view model no
            // longer rebuilds on model changes.
            _mailModel.PropertyChanged -= HandleOnMailMailModelPropertyChanged;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
        }

        // -----------------------------------
        // Handling model events
        // -----------------------------------

        private void HandleOnMailMailModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            // This is a separate if rather than part of the else-if chain, so a list change still
            // reaches the checks below; none of those checks match the name "MailsList".
            if (e.PropertyName.Equals("MailsList"))
            {
                BuildMailsList();
            }

            if (e.PropertyName.Equals("Filter"))
            {
                RaisePropertyChanged(() => HasFilter);
                RaisePropertyChanged(() => Title);
            }
            else if (_featuresPagesService.GetFeatureForPage(NavigationService.CurrentPageKey) == Feature.MAIL && e.PropertyName.Equals("IsUpdatePending"))
            {
                if (_mailModel.IsUpdatePending)
                {
                    _loadingIndicatorManager.RequestShowLoading(AppResources.Loading);
                }
                else
                {
                    _loadingIndicatorManager.RequestHideLoading();
                }
            }
            else if (e.PropertyName.Equals("HasNext"))
            {
                RaisePropertyChanged(() => HasMoreResults);
            }
        }

        /// <summary>
        /// Rebuilds the whole timeline from the model on every call. Each mail becomes one cell,
        /// the cells are sorted newest first and grouped into sections, and the bound properties
        /// are then re-raised on the main thread. A null list yields an empty timeline, so HasMails
        /// becomes false and the no-result labels appear.
        /// </summary>
        public void BuildMailsList()
        {
            var mailList = _mailModel.MailsList;
            var timelineList = new List<TimelineCellViewData>();
            if (mailList != null)
            {
                // These initial values are always overwritten, because the switch below has a
                // default branch.
                var currentImage = string.Empty;
                var currentColor = UIConstants.TIMELINE_DARK_BACKGROUND_COLOR;
                foreach (var mail in mailList)
                {
                    // Upper-casing makes the match case-insensitive: a code of "d4" selects the
                    // web-space image and colour, and any unlisted code falls to the default pair.
                    switch (mail.DiffusionChannelCode.ToUpper())
                    {
                        case "D1":
                            currentImage = "mail_categories_local_postage.png";
                            currentColor = UIConstants.MAIL_LIST_CATEGORIES_LOCAL_POSTAGE_BACKGROUND_COLOR;
                            break;
                        case "D4":
                            currentImage = "mail_categories_web_space.png";
                            currentColor = UIConstants.MAIL_LIST_CATEGORIES_WEB_SPACE_BACKGROUND_COLOR;
                            break;
                        case "D5":
                            currentImage = "mail_categories_delivered_by_hand.png";
                            currentColor = UIConstants.MAIL_LIST_CATEGORIES_DELIVRED_BY_HAND_BACKGROUND_COLOR;
                            break;
                        default:
                            currentImage = "mail_categories_default.png";
                            currentColor = UIConstants.MAIL_LIST_CATEGORIES_DEFAULT_BACKGROUND_COLOR;
                            break;
                    }
                    // A mail counts as read when ReadDate is later than DateTime.MinValue, so an
                    // unset default date leaves the cell unread.
                    timelineList.Add(new TimelineCellViewData(mail.IdDocument, mail.ModelLabel, mail.DiffusionChannelLabel, mail.SentDate, currentImage, mail.ReadDate > DateTime.MinValue, currentColor));
                }

            }
            // Sort courriel by date
            timelineList.Sort((TimelineCellViewData p1, TimelineCellViewData p2) => DateTime.Compare(p2.Date, p1.Date));

            // Divide each category courriel by section
            var sections =
                timelineList
                    .GroupBy(data => _groupProvider.GetGroup(data), data => data)
                    .Select(
                        mailGroup =>
                            new Grouping<ZaltevanListViewDataSection, TimelineCellViewData>(
                                new ZaltevanListViewDataSection(mailGroup.Key), mailGroup));

            // The new sections replace the content of the existing timeline object rather than a
            // new one being assigned. The notifications below go through the device proxy's
            // main-thread dispatch, and Title is among them because a filtered title shows the
            // loaded count.
            MailTimelineData.BuildWithNewItems(new ObservableCollection<Grouping<ZaltevanListViewDataSection, TimelineCellViewData>>(sections));
            _deviceProxy.BeginInvokeOnMainThread(() =>
            {
                RaisePropertyChanged(() => MailTimelineData);
                RaisePropertyChanged(() => Title);
                RaisePropertyChanged(() => HasMails);
                RaisePropertyChanged(() => MailNoResultLabel);
                RaisePropertyChanged(() => MailNoResultSubLabel);
            });
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        // ----------------------------------
        // Public API
        // ----------------------------------

        // Component states

        public TimelineListViewData MailTimelineData
        {
            get { return _mailTimelineData; }
            set 
            {
                _mailTimelineData = value;

                RaisePropertyChanged(() => MailTimelineData);
                RaisePropertyChanged(() => HasMails);
                RaisePropertyChanged(() => MailNoResultLabel);
                RaisePropertyChanged(() => MailNoResultSubLabel);
            }
        }


        /// <summary>
        /// The IsRead guard keeps repeated opens of a read cell from notifying the model or
        /// broadcasting again. Otherwise the model is told first, then the cell is flipped and
        /// redrawn, and finally other listeners receive the mail id.
        /// </summary>
        private void MarkItemAsRead(TimelineCellViewData item)
        {
            if(!item.IsRead)
            {
                _mailModel.NotifyMailDidRead(item.Id);

                item.IsRead = true;
                MailTimelineData.RefreshItem(item);

                _messenger.Send(new MailDidReadMessage(this, item.Id));
            }

        }

        public bool HasMails
        {
            get
            {
                // Counts the items of the current timeline object, so it follows the latest
                // BuildMailsList result.
                return _mailTimelineData != null && _mailTimelineData.NbItems > 0;
            }
        }

        public bool HasFilter
        {
            get { return _mailModel.Filter != null; }
        }

        public string Title
        {
            get
            {
                // With a filter active, the title embeds the number of mails currently loaded, not
                // a server total. For example, 12 loaded mails put "12" into the filtered title
                // format.
                if(HasFilter && _mailModel.MailsList != null)
                {
                    return NormeZo.Commons.Utils.ZaltevanStringFormater.Format(AppResources.MailListTitleWithFilter, _mailModel.MailsList.Count.ToString());
                }
                return AppResources.MailListTitle;
            }

        }

        private ExclusiveRelayCommand<TimelineCellViewData> _itemSelectedCommand;
        /// <summary>
        /// The command is created on first access and then reused.
        /// </summary>
        public ExclusiveRelayCommand<TimelineCellViewData> ItemSelectedCommand =>
            _itemSelectedCommand ??
            (_itemSelectedCommand = new ExclusiveRelayCommand<TimelineCellViewData>(async (TimelineCellViewData itemSelected) =>
            {
                try
                {
                    // The fetch and the PDF opening run inside a modal action labelled Loading. A
                    // null selection returns null at once, which leads to the technical-error
                    // dialog below.
                    var mail = await _modalActionManager.ExecuteModalAction<MailDto>(async () =>
                    {
                        if (itemSelected == null)
                        {
                            return null;
                        }
                        var mailComplete = await _mailModel.GetMail(itemSelected.Id);
                        if (mailComplete != null && mailComplete.PDF != null)
                        {
                            _tracker.DetailPageLaunched(this);
                            // The file name is the cell title followed by its date as yyyyMMdd.
                            // The callback waits one second and then marks the cell read.
                            _pdfHelper.OpenPdf(
                                mailComplete.PDF,
                                $"{itemSelected.Title} {itemSelected.Date:yyyyMMdd}.pdf",
                                async () =>
                                {
                                    await Task.Delay(1000);
                                    MarkItemAsRead(itemSelected);
                                });
                            // Holds the modal action open for another 200 ms after the PDF open
                            // call, before it returns the mail.
                            await Task.Delay(200);
                        }

                        return mailComplete;
                    }, AppResources.Loading);


                    // A missing mail or a mail without a PDF both end in the same error dialog.
                    if (mail == null || mail.PDF == null)
                    {
                        await ShowTechnicalError();
                    }
                }
                catch (OperationCanceledException)
                {
                    Logger.Information("MailListViewModel->ItemSelectedCommand : GetMail was cancelled by user");
                }
            }));

        private async Task ShowTechnicalError()
        {
            await _dialogManager.ShowMessageAsync(
                AppResources.MailGetMailTechnicalErrorPopupMessage,
                AppResources.MailGetMailTechnicalErrorPopupTitle,
                AppResources.MailGetMailTechnicalErrorPopupButton);
        }

        private ExclusiveRelayCommand _goToFilterCommand;
        public ExclusiveRelayCommand GoToFilterCommand =>
            _goToFilterCommand ??
            (_goToFilterCommand = new ExclusiveRelayCommand(async () =>
            {
                await NavigationService.NavigateToModal("MailFilterPage");
            }));

        private ExclusiveRelayCommand<Action<bool>> _loadMoreResultsCommand;
        /// <summary>
        /// The caller's callback receives true after the next page has loaded, and false when the
        /// load was cancelled. The appended mails arrive through the model's MailsList change,
        /// which rebuilds the timeline.
        /// </summary>
        public ExclusiveRelayCommand<Action<bool>> LoadMoreResultsCommand =>
            _loadMoreResultsCommand ??
            (_loadMoreResultsCommand = new ExclusiveRelayCommand<Action<bool>>(async (Action<bool> callback) =>
            {
                try
                {
                    await _mailModel.GetNextMailsList();
                    // Raised here as well as on the model's HasNext change, so the flag is
                    // refreshed once the page load completes.
                    RaisePropertyChanged(() => HasMoreResults);
                    callback(true);
                }
                catch (OperationCanceledException)
                {
                    Logger.Information("MailListViewModel->ItemSelectedCommand : GetNextMailsList was cancelled by user");
                    callback(false);
                }
            }, null, "LoadMoreMails"));

        public bool HasMoreResults
        {
            // Mirrors the model's paging flag. The view is told of changes by the HasNext handler
            // and by the load-more command.
            get { return _mailModel.HasNext; }
        }

        public string MailNoResultLabel
        {
            get
            {
                // The label is empty whenever any mail is shown. Otherwise the filtered or
                // unfiltered wording is chosen from HasFilter, so one filter change re-raises it
                // correctly only after the next rebuild.
                if (HasMails)
                {
                    return string.Empty;
                }
                return HasFilter ? AppResources.MailNoResultWithFilterLabel : AppResources.MailNoResultLabel;
            }
        }

        public string MailNoResultSubLabel
        {
            get
            {
                // Follows the same rule as MailNoResultLabel, using the sub-label texts.
                if (HasMails)
                {
                    return string.Empty;
                }
                return HasFilter ? AppResources.MailNoResultWithFilterSubLabel : AppResources.MailNoResultSubLabel;
            }
        }
    }
}
