/*
 * Registers one AT Internet screen tag for the selection list launch key in the constructor. The
 * static screen name is initialized before any instance is built, so it is already set when
 * registered.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.SelectionList
{
    public class XitiUploadSelectionListAnalyticsConfigurer
    {
	    private readonly IAtInternetFacade _facade;

	    public XitiUploadSelectionListAnalyticsConfigurer(IAtInternetFacade facade)
	    {
		    _facade = facade;

		    Initialize();
	    }

	    private void Initialize()
	    {
		    _facade.RegisterScreen("UploadSelectionListPageTracker.pageLaunched", JUSTIFICATIF_ENVOIE_SELECTION_PIECES);
	    }

	    internal static readonly string JUSTIFICATIF_ENVOIE_SELECTION_PIECES =
		    Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Selection_pieces");
    }
}
