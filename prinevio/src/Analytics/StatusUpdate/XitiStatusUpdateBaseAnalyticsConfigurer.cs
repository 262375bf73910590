/*
 * Tags AT Internet navigation actions when the shared status-update pages show one of six error
 * popups. Initialize, called from the constructor, binds each tracker key to a handler, and each
 * handler tags one fixed action tag without reading the view model. The other AT Internet
 * configurers register a tag directly; this one instead routes each key through a handler that
 * calls TagAction itself.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.StatusUpdate;

namespace prinevio.Sources.Analytics.StatusUpdate
{
	using static Tags;

	public class XitiStatusUpdateBaseAnalyticsConfigurer
	{
		/// <summary>
		/// The six tags share the Actu_avec_evenement chapter and the Formulaire level, differ only
		/// in the popup part, and are built with Navigation().
		/// </summary>
		internal static readonly ActionTag CLIC_POPUP_ERREUR_TECHNIQUE =
			Name("Actu_avec_evenement", "Formulaire", "Popup_erreur_technique").Navigation();

		internal static readonly ActionTag CLIC_POPUP_ERREUR_AUTHENTIFICATION =
			Name("Actu_avec_evenement", "Formulaire", "Popup_erreur_authentification").Navigation();

		internal static readonly ActionTag CLIC_POPUP_ERREUR_ACTUALISATION_FERMEE =
			Name("Actu_avec_evenement", "Formulaire", "Popup_erreur_actualisation_fermee").Navigation();

		internal static readonly ActionTag CLIC_POPUP_ERREUR_ACTUALISATION_DEJA_EFFECTUEE =
			Name("Actu_avec_evenement", "Formulaire", "Popup_erreur_actualisation_deja_effectuee").Navigation();

		internal static readonly ActionTag CLIC_POPUP_ERREUR_COMPTE_MIGRE =
			Name("Actu_avec_evenement", "Formulaire", "Popup_erreur_actualisation_DE_migre").Navigation();

		internal static readonly ActionTag CLIC_POPUP_ERREUR_TROP_DE_TENTATIVE =
			Name("Actu_avec_evenement", "Formulaire", "Popup_erreur_actualisation_max_tentative").Navigation();

		private readonly IAtInternetFacade _facade;

		public XitiStatusUpdateBaseAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			// The keys are matched as strings, so each must be spelled exactly as its tracker
			// emits it.
			_facade.RegisterEvent<StatusUpdateViewModelBase>("StatusUpdateBasePageTracker.authentificationErrorShowed",
				HandleAuthentificationErrorShowed);
			_facade.RegisterEvent<StatusUpdateViewModelBase>("StatusUpdateBasePageTracker.serviceCloseErrorShowed",
				HandleServiceCloseErrorShowed);
			_facade.RegisterEvent<StatusUpdateViewModelBase>("StatusUpdateBasePageTracker.technicalErrorShowed",
				HandleTechnicalErrorShowed);
			_facade.RegisterEvent<StatusUpdateViewModelBase>("StatusUpdateBasePageTracker.updateAlreadyDoneErrorShowed",
				HandleUpdateAlreadyDoneErrorShowed);
			_facade.RegisterEvent<StatusUpdateViewModelBase>("StatusUpdateBasePageTracker.migratedAccontShowed",
				HandleMigratedAccontShowedKey);
			_facade.RegisterEvent<StatusUpdateViewModelBase>("StatusUpdateBasePageTracker.tooManyAttemptShowed",
				HandleTooManyAttemptShowedKey);
		}

		/// <summary>
		/// Each handler takes the view model only to fit the registration signature and makes
		/// exactly one TagAction call.
		/// </summary>
		public void HandleMigratedAccontShowedKey(StatusUpdateViewModelBase vm)
		{
			_facade.TagAction(CLIC_POPUP_ERREUR_COMPTE_MIGRE);
		}

		public void HandleTooManyAttemptShowedKey(StatusUpdateViewModelBase vm)
		{
			_facade.TagAction(CLIC_POPUP_ERREUR_TROP_DE_TENTATIVE);
		}

		public void HandleAuthentificationErrorShowed(StatusUpdateViewModelBase vm)
		{
			_facade.TagAction(CLIC_POPUP_ERREUR_AUTHENTIFICATION);
		}

		public void HandleServiceCloseErrorShowed(StatusUpdateViewModelBase vm)
		{
			_facade.TagAction(CLIC_POPUP_ERREUR_ACTUALISATION_FERMEE);
		}

		public void HandleTechnicalErrorShowed(StatusUpdateViewModelBase vm)
		{
			_facade.TagAction(CLIC_POPUP_ERREUR_TECHNIQUE);
		}

		public void HandleUpdateAlreadyDoneErrorShowed(StatusUpdateViewModelBase vm)
		{
			_facade.TagAction(CLIC_POPUP_ERREUR_ACTUALISATION_DEJA_EFFECTUEE);
		}
	}
}
