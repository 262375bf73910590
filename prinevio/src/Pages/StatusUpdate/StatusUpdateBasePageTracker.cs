/*
 * Records analytics events for the error dialogs shown by the status update pages. Each method
 * forwards one fixed key, plus the view model that showed the dialog, to the injected analytics
 * proxy. No state is kept beyond that proxy, so the methods can be called in any order and any
 * number of times.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate
{
    public class StatusUpdateBasePageTracker
    {
        /// <summary>
        /// Keys are public constants so other code can match the exact event names the proxy
        /// receives; changing a value changes the name that is reported.
        /// </summary>
        public const string UpdateAlreadyDoneErrorShowedKey = "StatusUpdateBasePageTracker.updateAlreadyDoneErrorShowed";
        public const string ServiceCloseErrorShowedKey = "StatusUpdateBasePageTracker.serviceCloseErrorShowed";
        public const string AuthentificationErrorShowedKey = "StatusUpdateBasePageTracker.authentificationErrorShowed";
        public const string TechnicalErrorShowedKey = "StatusUpdateBasePageTracker.technicalErrorShowed";
        public const string MigratedAccontShowedKey = "StatusUpdateBasePageTracker.migratedAccontShowed";
        public const string TooManyAttemptShowedKey = "StatusUpdateBasePageTracker.tooManyAttemptShowed";

        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateBasePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Every method is virtual, so a subclass can replace or suppress a single event without
        /// touching the others.
        /// </summary>
        public virtual void MigratedAccontShowed(StatusUpdateViewModelBase vm)
        {
            _proxy.Event(MigratedAccontShowedKey, vm);
        }

        public virtual void TooManyAttemptShowed(StatusUpdateViewModelBase vm)
        {
            _proxy.Event(TooManyAttemptShowedKey, vm);
        }

        public virtual void UpdateAlreadyDoneErrorShowed(StatusUpdateViewModelBase vm)
        {
            _proxy.Event(UpdateAlreadyDoneErrorShowedKey, vm);
        }

        public virtual void ServiceCloseErrorShowed(StatusUpdateViewModelBase vm)
        {
            _proxy.Event(ServiceCloseErrorShowedKey, vm);
        }

        public virtual void AuthentificationErrorShowed(StatusUpdateViewModelBase vm)
        {
            _proxy.Event(AuthentificationErrorShowedKey, vm);
        }

        public virtual void TechnicalErrorShowed(StatusUpdateViewModelBase vm)
        {
            _proxy.Event(TechnicalErrorShowedKey, vm);
        }
    }
}
