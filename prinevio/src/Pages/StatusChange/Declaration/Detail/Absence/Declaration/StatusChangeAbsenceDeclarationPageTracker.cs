/*
 * Records analytics for the absence declaration page: the page launch is sent as a screen view and
 * each button click as an event, every call passing a fixed key and the page's view model to the
 * injected analytics proxy.
 */
namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration
{
    public class StatusChangeAbsenceDeclarationPageTracker
    {
        #region Properties

        /// <summary>
        /// Each key is the class name followed by the action it records.
        /// </summary>
        public const string PageLaunchedKey = "StatusChangeAbsenceDeclarationPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeAbsenceDeclarationPageTracker.goBackClicked";
        public const string ContinueClickedKey = "StatusChangeAbsenceDeclarationPageTracker.continueClicked";
        public const string ImpactButtonClickedKey = "StatusChangeAbsenceDeclarationPageTracker.impactButtonClicked";

        private readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;

        #endregion

        #region Ctor

        public StatusChangeAbsenceDeclarationPageTracker(
            SeldeTo.Analytics.IAnalyticsProxy proxy
        )
        {
            _proxy = proxy;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Uses Screen, unlike the click methods, which use Event; being virtual, it lets a derived
        /// tracker change what is sent.
        /// </summary>
        public virtual void PageLaunched(StatusChangeAbsenceDeclarationViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        /// <summary>
        /// The click methods differ only in the key they send.
        /// </summary>
        public virtual void GoBackClicked(StatusChangeAbsenceDeclarationViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }

        public virtual void ContinueClicked(StatusChangeAbsenceDeclarationViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public virtual void ImpactButtonClicked(StatusChangeAbsenceDeclarationViewModel vm)
        {
            _proxy.Event(ImpactButtonClickedKey, vm);
        }

        #endregion
    }
}
