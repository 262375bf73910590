/*
 * Terms of use page view model: each time the page appears it reports the screen to the tracker,
 * and it exposes the app's market version.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.CrossDevice.Info;

namespace prinevio.Sources.Pages.Informations.Cgu
{
    /// <summary>
    /// Terms of use page: the terms come from the resources, only the app version is read here.
    /// </summary>
    public class CguViewModel : PeViewModelBase
    {
        private readonly CguPageTracker _tracker;
        private readonly IApplicationInformationsService _applicationInformationsService;

        public CguViewModel(ISessionManager session,
                            ILoginNavigationService navigationService,
                            IApplicationInformationsService applicationInformationsService,
                            CguPageTracker tracker) : base(session, navigationService)
        {
            _applicationInformationsService = applicationInformationsService;
            _tracker = tracker;
        }

        public override void OnAppearing()
        {
            // Base appearance handling runs first, then the screen is tracked, on every appearance
            // and not only the first.
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// Read from the service on each get; it is not cached.
        /// </summary>
        public string MarketVersion => _applicationInformationsService.GetMarketVersion();
    }
}
