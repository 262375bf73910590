using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.LegalInformation.WithoutEvents
{
    /// <summary>
    /// Status update without events informations page
    /// </summary>
    public partial class StatusUpdateWithoutEventsInformationsPage : SeldeTo.Core.Component.Navigation.Page.PeContentPage
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusUpdateWithoutEventsInformationsPage"/> class.
        /// </summary>
        public StatusUpdateWithoutEventsInformationsPage()
            : base(DependencyResolver.Current.Resolve<StatusUpdateLegalInformationWithoutEventsViewModel>())
        {
            // Builds the controls declared in the XAML, whose bindings expect ExpiryDate,
            // GoToNextPageCommand and WebSiteCommand on the binding context; missing names leave
            // those controls empty or inert.
            this.InitializeComponent();

            // Ne pas afficher la barre de navigation native
            NavigationPage.SetHasNavigationBar(this, false);
        }

        #endregion
    }
}
