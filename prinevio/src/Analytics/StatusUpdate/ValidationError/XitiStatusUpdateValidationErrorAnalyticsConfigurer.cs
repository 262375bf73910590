/*
 * Sends AT Internet tags for the status-update validation-error page. The constructor registers
 * the handlers immediately. The page launch becomes a page tag, and the edit and abort buttons
 * become navigation action tags. Every tag uses the error pages' sub-site id. Back navigation is
 * not registered here, so it produces no tag from this class.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Analytics.Constants;
using prinevio.Sources.Pages.StatusUpdate.ValidationError;

namespace prinevio.Sources.Analytics.StatusUpdate.ValidationError
{
	public class XitiStatusUpdateValidationErrorAnalyticsConfigurer
	{
		internal static readonly string ERREUR_DONNEES = Screens.Name("Actu_avec_evenement", "Formulaire", "Erreur_donnees");
		/// <summary>
		/// Both click tags are built once as navigation actions and reused for every click.
		/// </summary>
		internal static readonly ActionTag CLIC_ERREUR_DONNEES_MODIFICATION_ACTUALISATION = Tags.Name("Actu_avec_evenement", "Formulaire", "Erreur_donnees_modification_actualisation").Navigation();
		internal static readonly ActionTag CLIC_ERREUR_DONNEES_ABANDON_ACTUALISATION = Tags.Name("Actu_avec_evenement", "Formulaire", "Erreur_donnees_abandon_actualisation").Navigation();
		private readonly IAtInternetFacade _facade;

		public XitiStatusUpdateValidationErrorAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			// Registration happens inside the constructor, so a single instance must be created
			// per facade to avoid duplicate handlers.
			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterScreen<StatusUpdateValidationErrorsViewModel>("StatusUpdateValidationErrorPageTracker.pageLaunched", HandlePageLaunched);
			// The abort button event is routed to the cancel handler, which sends the abandon tag.
			_facade.RegisterEvent<StatusUpdateValidationErrorsViewModel>("StatusUpdateValidationErrorPageTracker.abordButtonClicked", HandleCancelButtonClicked);
			_facade.RegisterEvent<StatusUpdateValidationErrorsViewModel>("StatusUpdateValidationErrorPageTracker.editButtonClicked", HandleEditButtonClicked);
		}

		public void HandlePageLaunched(StatusUpdateValidationErrorsViewModel vm)
		{
			// The null list means no custom indicators are sent. The error pages' sub-site id is
			// passed the same way with every tag in this class.
			_facade.TagPage(ERREUR_DONNEES, null, XitiConstants.XITI_PAGES_ERREURS_SUB_SITE_ID);
		}

		public void HandleEditButtonClicked(StatusUpdateValidationErrorsViewModel vm)
		{
			_facade.TagAction(CLIC_ERREUR_DONNEES_MODIFICATION_ACTUALISATION, XitiConstants.XITI_PAGES_ERREURS_SUB_SITE_ID);
		}

		public void HandleCancelButtonClicked(StatusUpdateValidationErrorsViewModel vm)
		{
			_facade.TagAction(CLIC_ERREUR_DONNEES_ABANDON_ACTUALISATION, XitiConstants.XITI_PAGES_ERREURS_SUB_SITE_ID);
		}
	}
}
