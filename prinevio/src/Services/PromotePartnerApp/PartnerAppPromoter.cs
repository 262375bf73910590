/*
 * Randomly decides whether to show a partner-app promotion page and returns a Task<int> for the
 * outcome: a PageCloseStatus cast to int, or 0 when no page is shown. ShowAppPage creates a
 * TaskCompletionSource, then on the main thread installs the view model's close delegate, draws
 * the random choice and navigates. CLOSE completes the task at once. OPEN_APP and DOWNLOAD_APP
 * wait until the app resumes, when CloseAndGoHome waits a second and completes the task with the
 * stored status. The delegate and the resume handler share _tcs and _status, and completion is
 * guarded by an AsyncLock.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.Navigation;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.PromotePartnerApp;
using Serilog;
using Nito.AsyncEx;
using NormeZo.Commons.Services;

namespace prinevio.Sources.Services.PromotePartnerApp
{
    public class PartnerAppPromoter : IAppPromoter
    {
        private static readonly ILogger Logger = Log.ForContext<App>();

        /// <summary>
        /// Milliseconds passed to Task.Delay after the app resumes.
        /// </summary>
        private const int DELAY_BEFORE_CLOSING_PAGE = 1000;

        private readonly IPeLoginNavigationService<IPeUser> _navigationService;
        private readonly IDeviceProxyService _deviceProxy;
        private readonly IConfigProvider _configManager;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;

        /// <summary>
        /// Guards the check-then-set on _tcs so the close path and the resume path cannot both set
        /// a result.
        /// </summary>
        private readonly AsyncLock _mutex = new AsyncLock();

        private TaskCompletionSource<int> _tcs;
        private PromotePartnerAppViewModel.PageCloseStatus _status;

        public PartnerAppPromoter(IPeLoginNavigationService<IPeUser> navigationService, IDeviceProxyService deviceProxy, IConfigProvider configManager, IBareApplicationLifeCycle applicationLifeCycle)
        {
            _navigationService = navigationService;
            _deviceProxy = deviceProxy;
            _configManager = configManager;
            _applicationLifeCycle = applicationLifeCycle;
        }

        public Task<int> ShowAppPage(bool modal = false)
        {
            Logger.Debug("PartnerAppPromoter->ShowAppPage : modal={modal}", modal);

            // An unfinished earlier call is canceled, so awaiting its task throws
            // TaskCanceledException.
            if (_tcs != null && !_tcs.Task.IsCompleted)
            {
                Logger.Warning("PartnerAppPromoter->ShowAppPage : previous task is not terminated, set as canceled");
                _tcs.SetCanceled();
            }

            _tcs = new TaskCompletionSource<int>();
            // The no-promotion branch completes this local copy, but the close paths read the _tcs
            // field, so they complete whichever source is current when they run.
            TaskCompletionSource<int> tcs = _tcs;
            Task<int> task = _tcs.Task;

            _deviceProxy.BeginInvokeOnMainThread(async () =>
            {
                // Replaced on each call, so only the most recent ShowAppPage reacts to the page
                // closing.
                App.Locator.PromotePartnerApp.OnPageCloseDelegate = status =>
                {
                    Logger.Debug("PartnerAppPromoter->ShowAppPage : page closed with status: {status}", status);
                    _status = status;

                    switch (_status)
                    {
                        case PromotePartnerAppViewModel.PageCloseStatus.CLOSE:
                            Logger.Debug("PartnerAppPromoter->ShowAppPage : close button {0}", status);
                            using (_mutex.Lock())
                            {
                                if (!_tcs.Task.IsCompleted)
                                {
                                    _tcs.SetResult((int) _status);
                                }
                            }
                            break;

                        case PromotePartnerAppViewModel.PageCloseStatus.OPEN_APP:
                        case PromotePartnerAppViewModel.PageCloseStatus.DOWNLOAD_APP:
                            // Completion is deferred until the user comes back from the other app
                            // or the store.
                            _applicationLifeCycle.OnAppResume += CloseAndGoHome;
                            break;
                    }
                };

                Random rndPromote = new Random();
                // There are two independent draws. For example, with 0.2 for events and 0.5 for
                // offers: events 20%, offers 0.8 × 0.5 = 40%, no page 40%.
                if (rndPromote.NextDouble() < _configManager.EventAppPromoPercentage)
                {
                    await PromotePartnerApp(modal, AppPartners.PROMOTE_PE_EVENTS);
                }
                else if (rndPromote.NextDouble() < _configManager.MyOffersAppPromoPercentage)
                {
                    await PromotePartnerApp(modal, AppPartners.PROMOTE_PE_OFFERS);
                }
                else
                {
                    // 0 is the same value as CLOSE cast to int.
                    tcs.TrySetResult(0);
                }
            });

            return task;
        }

        private async Task PromotePartnerApp(bool modal, AppPartners appPartner)
        {
            if (modal)
            {
                // The partner is passed as the navigation parameter.
                await _navigationService.NavigateToModal("PromotePartnerAppPage", true, appPartner);
            }
            else
            {
                await _navigationService.NavigateTo("PromotePartnerAppPage", true, appPartner);
            }
        }

        /// <summary>
        /// async void because it is an event handler; it removes itself first, so it runs at most
        /// once for each subscription, and obj is unused.
        /// </summary>
        private async void CloseAndGoHome(long obj)
        {
            _applicationLifeCycle.OnAppResume -= CloseAndGoHome;
            await Task.Delay(DELAY_BEFORE_CLOSING_PAGE);
                    
            Logger.Debug("PartnerAppPromoter->CloseAndGoHome : status={0}", _status);
            using (_mutex.Lock())
            { 
                if (!_tcs.Task.IsCompleted)
                {
                    _tcs.SetResult((int)_status);
                }
            }
        }
    }
}
