/*
 * Runs the upload flow by wrapping a general flow-state manager. It forwards state moves and the
 * shared UploadFlowData context to that manager and also remembers the page the flow was launched
 * from. Start fills the context, records that page and enters the first state. BackToLauncher and
 * RemoveUploadPagesInNavigation navigate relative to the recorded page, so they need a prior
 * Start. Reset forgets the page.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Manager.Flow;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.Upload.FlowStates;
using SeldeTo.Core.Services.FeaturesPages;
using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Services.Upload
{
    public class UploadFlowStateManager : IUploadFlowStateManager, IFlowStateManager<UploadFlowData>
    {
        private readonly IFeaturesPagesService<IFeature> _featuresPagesService;
        private readonly IFlowStateManager<UploadFlowData> _flowStateManager;
        private readonly ILoginNavigationService _navigationService;

        public PageMetadata PageBeforeStart { get; private set; }

        public UploadFlowStateManager(IFlowStateManager<UploadFlowData> flowStateManager, ILoginNavigationService navigationService, IFeaturesPagesService<IFeature> featuresPagesService)
        {
            _featuresPagesService = featuresPagesService;
            _flowStateManager = flowStateManager;
            _navigationService = navigationService;
        }

        public async Task BackToLauncher()
        {
            // PageBeforeStart is null before Start or after Reset, and then this line throws a
            // NullReferenceException. The reset runs only after the navigation completes.
            await _navigationService.GoBack(PageBeforeStart.PageKey, true);
            await Reset();
        }

        public Task Reset()
        {
            PageBeforeStart = null;
            return _flowStateManager.Reset();
        }

        public Task Start(UploadFlowData data = null, PageMetadata rootPageData = null)
        {
            // Context is assigned first because its setter stores into the wrapped manager, and
            // the next line sets FeatureSource through the getter on that same context.
            Context = data ?? new UploadFlowData();
            Context.FeatureSource = _featuresPagesService.GetFeatureForPage(_navigationService.Current.PageKey);
            // Without rootPageData, the launcher is the page that was current at start, so
            // BackToLauncher returns there.
            PageBeforeStart = rootPageData ?? _navigationService.Current;
            return Start(typeof(UploadContextLoadingFlowState));
        }

        public async Task RemoveUploadPagesInNavigation()
        {
            await _navigationService.RemovePreviousPagesTo(PageBeforeStart.PageKey, false);
        }

        public Task Start(Type startState)
        {
            return _flowStateManager.Start(startState);
        }
        public Task End()
        {
            return _flowStateManager.End();
        }

        public Task GoToPrevious()
        {
            return _flowStateManager.GoToPrevious();
        }

        public Task GoToNext()
        {
            return _flowStateManager.GoToNext();
        }

        public UploadFlowData Context
        {
            get => _flowStateManager?.Context;
            set => _flowStateManager.Context = value;
        }
    }
}
