using System;
using NormeZo.LoggerFacade;
using NormeZo.Application.LifeCycle;
using NormeZo.Application.Navigation;
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Navigation
{
    public class OutsideAppNavigationFlowManager : IOutsideAppNavigationFlowManager
    {
        private readonly INavigationService _navigationService;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;
        private readonly INativeAndroidLifeCycleService _nativeAndroidLifeCycleService;
        private bool _disposed = false;

        private static readonly ILogger Logger = Log.ForContext<OutsideAppNavigationFlowManager>();

        public event Action OnNavigationResume;

        public OutsideAppNavigationFlowManager(INavigationService navigationService, IBareApplicationLifeCycle applicationLifeCycle, INativeAndroidLifeCycleService nativeAndroidLifeCycleService)
        {
            _navigationService = navigationService;
            _applicationLifeCycle = applicationLifeCycle;
            _nativeAndroidLifeCycleService = nativeAndroidLifeCycleService;

            // Per-platform hooks are attached lazily on each page change rather than here.
            _navigationService.PageChanged += HandleOnPageChanged;
        }

        #region IDisposable implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    _navigationService.PageChanged -= HandleOnPageChanged;
                    _nativeAndroidLifeCycleService.OnResume -= HandleOnResumeForAndroid;
                    _applicationLifeCycle.OnAppResume -= HandleOnAppResumeForIos;
                    if (_navigationService.Current?.Page != null)
                    {
                        _navigationService.Current.Page.Appearing -= HandleOnPageAppearingForIos;
                        _navigationService.Current.Page.Disappearing -= HandleOnPageDisappearingForIos;
                    }
                }
            }
        }
        #endregion


        #region Global Event Handler

        private void HandleOnAppResumeForIos(long sleepDuration, EventArgs e)
        {
            Logger.Verbose("OutsideAppNavigationFlowManager->HandleOnAppResumeForIos");
            RaiseOnNavigationResume();
        }

        private void HandleOnResumeForAndroid()
        {
            Logger.Verbose("OutsideAppNavigationFlowManager->HandleOnResumeForAndroid");
            RaiseOnNavigationResume();
        }

        private void HandleOnPageChanged(NavigationChangeEventArgs e)
        {
            Logger.Verbose("OutsideAppNavigationFlowManager->HandleOnPageChanged");

            // Les méthodes Appearing & Disappearing sont bien lancés sous Android
            // mais elle ne sont que partiellement utilisables :
            // 
            // Appearing non utile pour l'externalisation de navigation
            // Disappearing oui si la page d'externalisation est en Navigation Modal
            //      Mais pas si la page d'externalisation est en simple Navigation

            if (Device.RuntimePlatform == Device.Android)
            {
                // Contournement : sous android, le simple resume de l'app fait l'affaire, car il n'est pas lancé quand on va dans les réglages
                _nativeAndroidLifeCycleService.OnResume -= HandleOnResumeForAndroid;
                _nativeAndroidLifeCycleService.OnResume += HandleOnResumeForAndroid;
            }
            else
            {


                // on désinscrie les anciens évènements, et on s'inscrit sur les nouveaux appearing et disappearing
                if (e.OldPage != null)
                {
                    // The old page's handlers are removed so pages no longer shown stop raising
                    // the event.
                    e.OldPage.Appearing -= HandleOnPageAppearingForIos;
                    e.OldPage.Disappearing -= HandleOnPageDisappearingForIos;

                }
                // Detached and reattached like the Android hook, so page changes never stack
                // resume handlers.
                _applicationLifeCycle.OnAppResume -= HandleOnAppResumeForIos;

                if (e.NewPage != null)
                {
                    e.NewPage.Appearing += HandleOnPageAppearingForIos;
                    e.NewPage.Disappearing += HandleOnPageDisappearingForIos;
                }
                _applicationLifeCycle.OnAppResume += HandleOnAppResumeForIos;
            }
        }

        private void HandleOnPageAppearingForIos(object sender, EventArgs e)
        {
            Logger.Verbose("OutsideAppNavigationFlowManager->HandleOnPageAppearingForIos");
            // Cette méthode ne sera appelé que pour IOS (c.f HandleOnPageChanged)
            RaiseOnNavigationResume();
        }

        private void HandleOnPageDisappearingForIos(object sender, EventArgs e)
        {
            Logger.Verbose("OutsideAppNavigationFlowManager->HandleOnPageDisappearingForIos");

            // Cette méthode ne sera appelé que pour IOS (c.f HandleOnPageChanged)
            _applicationLifeCycle.OnAppResume -= HandleOnAppResumeForIos;
        }

        #endregion

        #region Private Methode

        private void RaiseOnNavigationResume()
        {
            Logger.Verbose("OutsideAppNavigationFlowManager->RaiseOnNavigationResume");
            OnNavigationResume?.Invoke();
        }

        #endregion
    }
}
