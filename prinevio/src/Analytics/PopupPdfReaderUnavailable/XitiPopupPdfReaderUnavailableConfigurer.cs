using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.PopupPdfReaderUnavailable
{
    /// <summary>
    /// Analytics configurer for the pop up of PDF Lecture error Xiti analytics.
    /// </summary>
    public class XitiPopupPdfReaderUnavailableConfigurer
    {
        /// <summary>Go to store event.</summary>
        internal static readonly ActionTag POPUP_PDF_READER_GO_TO_STORE = Tags.Name("Pop_up_PDF", "Popup_lecteur_PDF_telecharger").Exit();

        /// <summary>Dismissal event.</summary>
        internal static readonly ActionTag POPUP_PDF_READER_OK_DISMISS = Tags.Name("Pop_up_PDF", "Popup_lecteur_PDF_OK").Click();

        /// <summary>
        /// Holds the key to tag mapping registered at construction.
        /// </summary>
        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Creates a configurer for the pop up PDF Lecture error Xiti analytics.
        /// </summary>
        public XitiPopupPdfReaderUnavailableConfigurer(IAtInternetFacade facade)
        {
            // Registration happens in the constructor, so creating the instance is enough to
            // enable tracking.
            _facade = facade;

            // Must run after _facade is assigned.
            Initialize();
        }

        private void Initialize()
        {
            // Define the action events
            _facade.RegisterEvent(PopupPdfReaderUnavailableTracker.OkDismissKey, POPUP_PDF_READER_OK_DISMISS);
            // Go to store is tagged as an exit action because it leaves the app for the store.
            _facade.RegisterEvent(PopupPdfReaderUnavailableTracker.GoToStoreKey, POPUP_PDF_READER_GO_TO_STORE);
        }
    }
}
