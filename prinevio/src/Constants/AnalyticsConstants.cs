/*
 * Holds the label strings and prebuilt action tags that the app's analytics layer sends to AT
 * Internet/Xiti. Chapter and sub-chapter constants end in "::" so that concatenating them yields a
 * hierarchical label: for example, CHAPITRE_NOTATION + "Bouton_noter" gives
 * "Popup_notation::Bouton_noter". The private labels are composed at compile time from those
 * prefixes. They are then wrapped into public static ActionTag fields, which are built once, when
 * the class is first touched.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Constants
{
	public static class AnalyticsConstants
	{
		/**
         * XITI
         * 
         * En ce qui concerne AT Internet/ Xiti des id de "site" et "sous-site" ont été créé respectivement 80-9 pour les pages annexes et 80-10 pour les pages d'erreur
         */
        public const int XITI_PAGES_ANNEXES_SUB_SITE_ID = 9;
        public const int XITI_PAGES_ERREURS_SUB_SITE_ID = 10;
		
		// Constantes Provider nécessaires à la classe de l'analytics
		public const string APPLICATION_NAME = "IxsaVex";
		
		/// <summary>
		/// The two actualisation chapters split the same flow according to whether the user
		/// declared an event, so a page is tagged under one or the other, not both.
		/// </summary>
		public const string CHAPITRE_ACTU_SANS_EVENEMENT = "Actu_sans_evenement::";
		public const string CHAPITRE_ACTU_AVEC_EVENEMENT = "Actu_avec_evenement::";
        
		/// <summary>
		/// Top-level chapter prefixes: each is meant to start a label, with a sub-chapter or final
		/// page name appended after the "::".
		/// </summary>
		public const string CHAPITRE_ACTU = "Actu::";
 		public const string CHAPITRE_ACCUEIL = "Accueil::";
		public const string CHAPITRE_INDEMNISATION = "Indemnisation::";
		public const string CHAPITRE_DAL = "DAL::";
		public const string CHAPITRE_AGENCES = "Agences::";
		public const string CHAPITRE_NOTATION = "Popup_notation::";
		public const string CHAPITRE_ONBOARDING	= "Onboarding::";
        public const string CHAPITRE_CALENDRIER_ACTUALISATION = "Calendrier_actualisation::";
        public const string CHAPITRE_ATTESTATIONS = "Attestations::";
        public const string CHAPITRE_AGENDA = "Agenda::";
        public const string CHAPITRE_DASHBOARD = "Dashboard::";
        public const string CHAPITRE_CHANGEMENT_DE_SITUATION = "Changement_situation::";
        public const string CHAPITRE_COURRIERS = "Courriers::";
        public const string CHAPITRE_MES_JUSTIFICATIFS = "Mes_justificatifs::";

		/// <summary>
		/// Sub-chapters go after a chapter: CHAPITRE_ACTU_AVEC_EVENEMENT +
		/// SOUS_CHAPITRE_RECAPITULATIF yields "Actu_avec_evenement::Recapitulatif::", ready for a
		/// page name.
		/// </summary>
		public const string SOUS_CHAPITRE_FORMULAIRE  = "Formulaire::";
        public const string SOUS_CHAPITRE_RECAPITULATIF  = "Recapitulatif::";
        public const string SOUS_CHAPITRE_MENTIONS_LEGALES = "Mentions_legales::";
		public const string SOUS_CHAPITRE_FORMAT_PDF = "PDF::";
        public const string SOUS_CHAPITRE_FORMAT_COURRIER = "Courrier::";
		public const string SOUS_CHAPITRE_DECLARATION_ABSENCE = "Declaration_absence::";
		public const string SOUS_CHAPITRE_DECLARATION_REPRISE_ACTIVITE = "Declaration_reprise_activite::";
		public const string SOUS_CHAPITRE_DECLARATION_DEPART_RETRAITE = "Declaration_depart_retraite::";
		public const string SOUS_CHAPITRE_DECLARATION_ENTREE_STAGE = "Declaration_entree_stage::";
        public const string SOUS_CHAPITRE_DECLARATION_MALADIE = "Declaration_maladie::";
		public const string SOUS_CHAPITRE_DECLARATION_MATERNITE = "Declaration_maternite::";
        public const string SOUS_CHAPITRE_ENVOYER_JUSTIFICATIF = "Envoyer_justificatif::";
        public const string SOUS_CHAPITRE_UPLOAD_JUSTIFICATIF = "Upload_justificatif::";
		
		/// <summary>
		/// These have no trailing "::", so they serve as the last segment of a label rather than as
		/// a prefix.
		/// </summary>
		public const string FORMULAIRE = "Formulaire";
		public const string MENTION_LEGALES = "Mention_legales";

		/// <summary>
		/// Full three-level paths built entirely from constants, which keeps them const. For
		/// example, this one is
		/// "Actu_avec_evenement::Recapitulatif::Popup_abandonner_actualisation".
		/// </summary>
		private const string LIBELLE_POPUP_ABANDONNER_ACTUALISATION_RECAP = CHAPITRE_ACTU_AVEC_EVENEMENT + SOUS_CHAPITRE_RECAPITULATIF + "Popup_abandonner_actualisation";
        private const string LIBELLE_POPUP_ABANDONNER_ACTUALISATION_VALIDER_ABANDON_RECAP = CHAPITRE_ACTU_AVEC_EVENEMENT + SOUS_CHAPITRE_RECAPITULATIF + "Popup_abandonner_actualisation_valider_abandon";
        private const string LIBELLE_POPUP_ABANDONNER_ACTUALISATION_ANNULER_ABANDON_RECAP = CHAPITRE_ACTU_AVEC_EVENEMENT + SOUS_CHAPITRE_RECAPITULATIF + "Popup_abandonner_actualisation_annuler_abandon";
	    private const string LIBELLE_CLIC_BOUTON_NOTER = CHAPITRE_NOTATION + "Bouton_noter";
        private const string LIBELLE_CLIC_BOUTON_NON_MERCI = CHAPITRE_NOTATION + "Bouton_nonmerci";
		private const string LIBELLE_CLIC_BOUTON_DONNER_AVIS = CHAPITRE_NOTATION + "Bouton_donner_avis";
		/// <summary>
		/// This label has no chapter prefix, so it is sent as a top-level name, unlike the three
		/// rating-button labels above it.
		/// </summary>
		private const string LIBELLE_CLIC_POPUP_NOTATION = "Popup_notation";
        
		private const string LIBELLE_CLIC_NOTIFICATION_CALENDRIER = "Notification_nouveau_calendrier_actu";
		/// <summary>
		/// Written as a literal, but it equals CHAPITRE_DASHBOARD + "Tuile_Acces_Mes_Offres".
		/// </summary>
		private const string LIBELLE_CLIC_DASHBOARD_TUILE_ACCES_MES_OFFRES = "Dashboard::Tuile_Acces_Mes_Offres";
		
		/// <summary>
		/// Each tag pairs a composed label with an action kind picked by the chained call (Exit,
		/// Click or Navigation). These fields are static but not readonly, so any code can reassign
		/// them.
		/// </summary>
		public static ActionTag CLIC_BOUTON_NOTER 	= Tags.Name(LIBELLE_CLIC_BOUTON_NOTER).Exit();
		public static ActionTag CLIC_BOUTON_NON_MERCI = Tags.Name(LIBELLE_CLIC_BOUTON_NON_MERCI).Click();
		public static ActionTag CLIC_POPUP_NOTATION = Tags.Name(LIBELLE_CLIC_POPUP_NOTATION).Navigation();
        public static ActionTag CLIC_BOUTON_DONNER_AVIS = Tags.Name(LIBELLE_CLIC_BOUTON_DONNER_AVIS).Navigation();
		public static ActionTag CLIC_NOTIFICATION_CALENDRIER = Tags.Name(LIBELLE_CLIC_NOTIFICATION_CALENDRIER).Click();
		public static ActionTag CLIC_DASHBOARD_TUILE_ACCES_MES_OFFRES = Tags.Name(LIBELLE_CLIC_DASHBOARD_TUILE_ACCES_MES_OFFRES).Exit();
        public static ActionTag CLIC_DASHBOARD_TUILE_DOWNLOAD_MES_OFFRES = Tags.Name(LIBELLE_CLIC_DASHBOARD_TUILE_ACCES_MES_OFFRES).Exit();
    }
}
