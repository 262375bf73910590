/*
 * Maps the add-to-agenda calendar launch and its two add buttons to AT Internet names, registering
 * them from the constructor. Both button tags share the Agenda chapter and one sub-chapter
 * constant, and they use the tracker keys that drive the follow-analytics period counters.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Calendar.ManageMyCalendar
{
	using static Tags;

	public class XitiStatusUpdateManageMyCalendarAnalyticsConfigurer
	{
		internal static readonly string CALENDRIER_AJOUT_AGENDA =
			Screens.Name("Calendrier_actualisation", "Ajout_dans_agenda");

		internal static readonly ActionTag CLIC_BOUTON_AJOUT_AGENDA_TOUT_LE_CALENDRIER =
			Name("Agenda", SOUS_CHAPITRE_AJOUT_AGENDA, "Tout_Le_Calendrier").Click();

		internal static readonly ActionTag CLIC_BOUTON_AJOUT_AGENDA_SELECTION_MOIS =
			Name("Agenda", SOUS_CHAPITRE_AJOUT_AGENDA, "Selection_Mois").Click();

		/// <summary>
		/// Being const, this value is usable by the static initializers above even though it is
		/// declared after them.
		/// </summary>
		private const string SOUS_CHAPITRE_AJOUT_AGENDA = "Ajouter_agenda";

		private readonly IAtInternetFacade _facade;

		public XitiStatusUpdateManageMyCalendarAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterScreen(
				"StatusUpdateManageMyCalendarPageTracker.pageLaunched", CALENDRIER_AJOUT_AGENDA);

			_facade.RegisterEvent(
				"StatusUpdateManageMyCalendarPageTracker.addAllCalendarButtonClicked",
				CLIC_BOUTON_AJOUT_AGENDA_TOUT_LE_CALENDRIER);
			_facade.RegisterEvent(
				"StatusUpdateManageMyCalendarPageTracker.addOneMonthButtonClicked",
				CLIC_BOUTON_AJOUT_AGENDA_SELECTION_MOIS);
		}
	}
}
