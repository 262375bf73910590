/*
 * Drives a paged list of uploaded documents. Init creates the LoadingContext, which is given
 * LoadDataAction; that action starts Model.Update and then waits on a task source that only
 * BuildDocumentsList completes, so the loading view reports loaded once the list has been rebuilt,
 * not merely fetched. BuildDocumentsList runs whenever the model raises a change of DataList,
 * turning each summary into a timeline cell with a status icon and color, sorting newest first and
 * grouping. Selection and load-more go through exclusive commands and the abstract click hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.Paging;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Model.Upload.Extensions;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Component.Timeline.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Upload.List.Utils;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Commons.Components.ZaltevanNativeListView.Impl;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Linq;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.List
{
    public abstract class UploadListViewModelBase<T> : PeViewModelBase where T : IPaginableModel<UploadSummary>
    {
        private readonly ILogger Logger;
        private readonly UploadListGroupProvider _groupProvider;
        private ILoadingViewViewModel _loadingVm;
        private TimelineListViewData _uploadtimelineData;

        private ExclusiveCommand<Action<bool>> _loadMoreResultsCommand;
        private ExclusiveCommand<TimelineCellViewData> _itemSelectedCommand;

        /// <summary>
        /// The paging model used by loading, load-more and selection; set once in the constructor.
        /// </summary>
        protected T Model { get; private set; }

        public UploadListPageTracker ListPageTracker { get; private set; }

        protected UploadListViewModelBase(ISessionManager session, ILoginNavigationService navigationService,
            T specificModel, IMessenger messenger, UploadListPageTracker listPageTracker) : base(session, navigationService)
        {
            Logger = Log.ForContext<UploadListViewModelBase<T>>();

            ListPageTracker = listPageTracker;

            _uploadtimelineData = new TimelineListViewData();

            Model = specificModel;
            // This subscription is undone in Cleanup; the handler matches property names as
            // strings.
            Model.PropertyChanged += HandleOnModelPropertyChanged;

            // Both messages ask the loading view to refresh its data; LoadingContext exists only
            // once Init has run.
            messenger.Register<Messaging.UploadDocumentArchivedMessage>(this, async msg =>
            {
                await LoadingContext.UpdateData();
            });

            messenger.Register<Messaging.UploadDocumentListNeedsRefreshMessage>(this, async msg =>
            {
                await LoadingContext.UpdateData();
            });

            // Default Group provider
            _groupProvider = new UploadListGroupProvider();
        }

        /// <summary>
        /// Tracking hooks for the concrete list: called before GetNext and before navigating to a
        /// detail.
        /// </summary>
        public abstract void SendLoadMoreResultClicked();
        public abstract void SendLoadDetailClicked(UploadSummary summary);
        
        public void Init()
        {
            // Wires the load action and routes the loading view's report-an-issue action to the
            // page tracker.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction)
            {
                ReportAnIssueHook = LoadingViewReportAnIssueHook
            };
        }

        private void LoadingViewReportAnIssueHook()
        {
            ListPageTracker.ReportAnIssueClicked();
        }

        /// <summary>
        /// Shared between LoadDataAction, which replaces it on each load, and BuildDocumentsList,
        /// which completes it; it lets a load end only after the list is rebuilt.
        /// </summary>
        TaskCompletionSource<object> _loadDataTcs;

        /// <summary>
        /// Gets load data action.
        /// </summary>
        public Func<Task<LoadingViewNextState>> LoadDataAction
        {
            // Each read returns a new delegate; the loading view keeps the one it was given in
            // Init.
            get
            {
                return async () =>
                {
                    try
                    {
                        // Created before Update so that a DataList change raised during Update
                        // already finds the new source to complete.
                        _loadDataTcs = new TaskCompletionSource<object>();
                        await Model.Update();
                    }
                    catch (Exception e)
                    {
                        // A failed update faults the source, so the await below rethrows the
                        // exception to the loading view instead of returning LOADED.
                        _loadDataTcs.TrySetException(e);
                    }

                    await _loadDataTcs.Task;

                    return new LoadingViewNextState(LoadingState.LOADED);
                };
            }
        }

        public ILoadingViewViewModel LoadingContext
        {
            get
            {
                return _loadingVm;
            }
            set
            {
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            Model.PropertyChanged -= HandleOnModelPropertyChanged;
        }

        virtual protected void HandleOnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names must match the model's properties exactly; a renamed property would silently
            // stop rebuilding the list.
            if (e.PropertyName.Equals("DataList"))
            {
                BuildDocumentsList();
            }
            else if (e.PropertyName.Equals("HasNext"))
            {
                RaisePropertyChanged(() => HasMoreResults);
            }
        }

        private void BuildDocumentsList()
        {
            IList<UploadSummary> documents = Model.DataList;

            var timeLineConcreteElements = new List<TimelineCellViewData>();

            if (documents != null)
            {
                string imageFilePath = string.Empty;
                // Every branch below assigns both values, so none carry over from the previous
                // summary.
                Color backgroundColor;

                foreach (UploadSummary formalitiesSummary in documents)
                {
                    // Summaries without a status are left out of the list and therefore out of
                    // HasDocuments.
                    if (formalitiesSummary.Status != null)
                    {
                        if (formalitiesSummary.Status.IsTreatmentInProgress())
                        {
                            imageFilePath = "upload_status_treatment_in_progress.png";
                            backgroundColor = UIConstants.UPLOAD_LIST_STATUS_TREATMENT_IN_PROGRESS_BACKGROUND_COLOR;
                        }
                        else if (formalitiesSummary.Status.IsValidated())
                        {
                            imageFilePath = "upload_status_validated.png";
                            backgroundColor = UIConstants.UPLOAD_LIST_STATUS_VALIDATED_BACKGROUND_COLOR;
                        }
                        else if (formalitiesSummary.Status.IsRejected())
                        {
                            imageFilePath = "upload_status_rejected.png";
                            backgroundColor = UIConstants.UPLOAD_LIST_STATUS_REJECTED_BACKGROUND_COLOR;
                        }
                        else
                        {
                            imageFilePath = "upload_status_default.png";
                            backgroundColor = UIConstants.UPLOAD_LIST_STATUS_DEFAULT_BACKGROUND_COLOR;
                        }

                        TimelineCellViewData uploadCellData = new TimelineCellViewData(formalitiesSummary.IdDocument,
                                                                                   formalitiesSummary.Name,
                                                                                   formalitiesSummary.Status.Label,
                                                                                   formalitiesSummary.SentDate,
                                                                                   imageFilePath,
                                                                                   !formalitiesSummary.HasChangedStatus,
                                                                                   backgroundColor);
                        timeLineConcreteElements.Add(uploadCellData);
                    }                    
                }
            }

            // Newest first: for a cell A older than a cell B the comparison returns Compare(B, A)
            // = 1, so A sorts after B. List.Sort is unstable, so cells with equal dates may change
            // order.
            timeLineConcreteElements.Sort((p1, p2) => DateTime.Compare(p2.Date, p1.Date));

            // GroupBy keeps the order in which each key first appears and the order inside each
            // group, so sections and their cells stay newest first.
            var grouping = timeLineConcreteElements.GroupBy(data => _groupProvider.GetGroup(data))
               .Select(documentGroup => new Grouping<ZaltevanNativeListViewDataSection, TimelineCellViewData>(
                   new ZaltevanNativeListViewDataSection(documentGroup.Key), documentGroup));

            DocumentsTimelineData.BuildWithNewItems(new System.Collections.ObjectModel.ObservableCollection<Grouping<ZaltevanNativeListViewDataSection, TimelineCellViewData>>(grouping));
            RaisePropertyChanged(() => DocumentsTimelineData);
            RaisePropertyChanged(() => HasDocuments);

            // Null-conditional because a list can be built before any load created the source;
            // TrySetResult ignores an already completed source, so rebuilds after a finished load
            // leave it as it is.
            _loadDataTcs?.TrySetResult(null);
        }

        public TimelineListViewData DocumentsTimelineData
        {
            get
            {
                return _uploadtimelineData;
            }
            set
            {
                _uploadtimelineData = value;
                RaisePropertyChanged(() => DocumentsTimelineData);
                RaisePropertyChanged(() => HasDocuments);
            }
        }
        
        public bool HasDocuments
        {
            get
            {
                // False until a non-empty list is built, for example when every summary lacked a
                // status.
                return _uploadtimelineData != null && _uploadtimelineData.NbItems > 0;
            }
        }

        public ExclusiveCommand<Action<bool>> LoadMoreResultsCommand
        {
            get
            {
                return _loadMoreResultsCommand ??
                       (_loadMoreResultsCommand =
                           new ExclusiveCommand<Action<bool>>(LoadMoreResultsCommandHandler,
                                                              "loadMoreDocuments" + Model));
            }
        }

        /// <summary>
        /// The callback reports true when the next page was fetched and false on cancellation or
        /// any other error; errors are logged and never rethrown, so the command ends normally.
        /// </summary>
        private async Task LoadMoreResultsCommandHandler(Action<bool> callback)
        {
            try
            {
                SendLoadMoreResultClicked();
                await Model.GetNext();
                // Raised here as well as on the model's HasNext change, so bindings reread it even
                // if the model raised no HasNext change.
                RaisePropertyChanged(() => HasMoreResults);
                callback(true);
            }
            catch (OperationCanceledException)
            {
                Logger.Info("UploadListViewModelBase->LoadMoreResultsCommand was cancelled by user");
                callback(false);
            }
            catch (Exception e)
            {
                Logger.Error("UploadListViewModelBase->LoadMoreResultsCommand : GetNext failed : {0}", e);
                callback(false);
            }
        }

        public ExclusiveCommand<TimelineCellViewData> ItemSelectedCommand
        {
            get
            {
                return _itemSelectedCommand ??
                       (_itemSelectedCommand = new ExclusiveCommand<TimelineCellViewData>(ItemSelectedHandler));
            }
        }
        
        /// <summary>
        /// A null selection or a missing DataList does nothing; otherwise the summary whose
        /// IdDocument equals the cell's Id is tracked and passed to the detail page.
        /// </summary>
        private async Task ItemSelectedHandler(TimelineCellViewData itemSelected)
        {
            if (itemSelected != null)
            {
                if (Model.DataList != null)
                {
                    UploadSummary selectedItem = Model.DataList.FirstOrDefault(it => it.IdDocument.Equals(itemSelected.Id));
                    SendLoadDetailClicked(selectedItem);
                    await NavigationService.NavigateTo("UploadDetailPage", true, false, selectedItem);
                }
            }
        }

        public bool HasMoreResults
        {
            get
            {
                // Read live from the model each time, so bindings only see a new value after
                // HasNext or a load-more raises its change.
                return Model.HasNext;
            }
        }
    }
}
