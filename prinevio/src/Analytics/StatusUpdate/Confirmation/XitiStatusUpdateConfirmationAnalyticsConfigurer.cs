/*
 * Maps the status update confirmation page and its buttons to AT Internet tags. The constructor
 * stores the facade, and Initialize registers one screen handler and four event handlers, each
 * under its own key and all typed on StatusUpdateConfirmationViewModel. The screen handler picks a
 * page name from IsWithEvents, and each button handler sends a prebuilt ActionTag.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.StatusUpdate.Confirmation;

namespace prinevio.Sources.Analytics.StatusUpdate.Confirmation
{
  public class XitiStatusUpdateConfirmationAnalyticsConfigurer
  {
    public const string CONFIRMATION_ACTU_AVEC_EVENEMENT = "Actu_avec_evenement::Confirmation_actu_avec_evenement";
    public const string CONFIRMATION_ACTU_SANS_EVENEMENT = "Actu_sans_evenement::Confirmation_actu_sans_evenement";

    private const string LIBELLE_BOUTON_ACTU_CONFIRMATION_RECAP_PDF = "Actu_avec_evenement::Bouton_recapitulatif";
    private const string LIBELLE_CLIC_ACTU_UPLOAD_PLUS_TARD = "Actu_avec_evenement::Upload_justificatif::Plus_tard";
    private const string LIBELLE_CLIC_ACTU_UPLOAD_MAINTENANT = "Actu_avec_evenement::Upload_justificatif::Maintenant";
    private const string LIBELLE_BOUTON_CONFIRMATION_WEB_SITE = "Actu_avec_evenement::Bouton_redirection_web";

    /// <summary>
    /// Each ActionTag is built once, when the class is first used, from a name plus a kind:
    /// Download here, Navigation for the two upload choices, and Click for the web site button.
    /// </summary>
    public static ActionTag CLIC_BOUTON_ACTU_CONFIRMATION_RECAP_PDF = Tags.Name("Actu_avec_evenement::Bouton_recapitulatif").Download();

    public static ActionTag CLIC_ACTU_UPLOAD_PLUS_TARD = Tags.Name("Actu_avec_evenement::Upload_justificatif::Plus_tard").Navigation();

    public static ActionTag CLIC_ACTU_UPLOAD_MAINTENANT = Tags.Name("Actu_avec_evenement::Upload_justificatif::Maintenant").Navigation();

    public static ActionTag CLIC_BOUTON_CONFIRMATION_WEB_SITE = Tags.Name("Actu_avec_evenement::Bouton_redirection_web").Click();

    /// <summary>
    /// Unlike the Localytics configurers, this one works through the AT Internet facade, which has
    /// separate calls for tagging pages and tagging actions.
    /// </summary>
    private readonly SeldeTo.Analytics.Providers.AtInternet.IAtInternetFacade _facade;

    public XitiStatusUpdateConfirmationAnalyticsConfigurer (SeldeTo.Analytics.Providers.AtInternet.IAtInternetFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.StatusUpdate.Confirmation.StatusUpdateConfirmationViewModel>("StatusUpdateConfirmationPageTracker.pageLaunched", HandlePageLaunched);
      // Button presses are registered with RegisterEvent rather than RegisterScreen, and each key
      // routes to exactly one handler below.
      _facade.RegisterEvent<prinevio.Sources.Pages.StatusUpdate.Confirmation.StatusUpdateConfirmationViewModel>("StatusUpdateConfirmationPageTracker.pdfButtonClicked", HandlePdfButtonClicked);
      _facade.RegisterEvent<prinevio.Sources.Pages.StatusUpdate.Confirmation.StatusUpdateConfirmationViewModel>("StatusUpdateConfirmationPageTracker.uploadLaterButtonClicked", HandleUploadLaterButtonClicked);
      _facade.RegisterEvent<prinevio.Sources.Pages.StatusUpdate.Confirmation.StatusUpdateConfirmationViewModel>("StatusUpdateConfirmationPageTracker.uploadNowButtonClicked", HandleUploadNowButtonClicked);
      _facade.RegisterEvent<prinevio.Sources.Pages.StatusUpdate.Confirmation.StatusUpdateConfirmationViewModel>("StatusUpdateConfirmationPageTracker.webSiteButtonClicked", HandleWebSiteButtonClickedKey);
    }

    public void HandlePageLaunched (StatusUpdateConfirmationViewModel vm)
    {
      if (vm.IsWithEvents)
      {
        // Both branches pass null as the second argument and -1 as the last, so they differ only
        // in the page name.
        _facade.TagPage(CONFIRMATION_ACTU_AVEC_EVENEMENT, null, -1);
      }
      else
      {
        _facade.TagPage(CONFIRMATION_ACTU_SANS_EVENEMENT, null, -1);
      }
    }

    public void HandlePdfButtonClicked (StatusUpdateConfirmationViewModel vm)
    {
      // Every button handler passes its ActionTag with -1 and ignores the view model, so what is
      // sent depends only on which key was raised.
      _facade.TagAction(CLIC_BOUTON_ACTU_CONFIRMATION_RECAP_PDF, -1);
    }

    public void HandleUploadLaterButtonClicked (StatusUpdateConfirmationViewModel vm)
    {
      _facade.TagAction(CLIC_ACTU_UPLOAD_PLUS_TARD, -1);
    }

    public void HandleUploadNowButtonClicked (StatusUpdateConfirmationViewModel vm)
    {
      _facade.TagAction(CLIC_ACTU_UPLOAD_MAINTENANT, -1);
    }

    public void HandleWebSiteButtonClickedKey (StatusUpdateConfirmationViewModel vm)
    {
      _facade.TagAction(CLIC_BOUTON_CONFIRMATION_WEB_SITE, -1);
    }
  }
}
