/*
 * Holds the labels and index numbers the app sends to FollowAnalytics. These cover the name of the
 * screen-view event, the yes, no and not-applicable values, and the labels for exit actions. They
 * also cover the custom dimension indices and attribute names, with the allowed category and
 * population values. Events carry these exact strings, so changing one changes what the app sends.
 */
namespace prinevio.Sources.Analytics.Constants
{
    public static class FollowAnalyticsConstants
    {
        public const string SCREEN_LAUNCHED_EVENT = "Ecran vu";

        /// <summary>
        /// These hold the same three values as the matching XitiConstants members. The two sets are
        /// separate constants, so a change in one does not reach the other.
        /// </summary>
        public const string NOT_APPLICABLE = "N/A";
        public const string YES = "Oui";
        public const string NO = "Non";

        /// <summary>
        /// Shared exit action labels. Event classes map their own exit enums onto these, as
        /// AgencyDetailsEvent does for Back. BACK is the only English value among them.
        /// </summary>
        public const string BACK = "Back";
        public const string VALIDATE = "Valider";
        public const string CONTINUE = "Poursuivre";
        public const string ABORD = "Abandonner";
        public const string CONFIRM = "Confirmer";
        public const string CANCEL = "Annuler";
        public const string ERROR = "Erreur";
        public const string TIMEOUT = "Timeout";
        public const string EDIT = "Modifier";
        public const string END = "Terminer";
        public const string NEXT = "Suivant";

        public const string REPORT_ISSUE = "Signaler un problème";
        public const string CLOSE = "Fermer";
        public const string SAVE_AND_EXIT = "Enregistrer et quitter";
        public const string EXIT_WITHOUT_SAVING = "Quitter sans enregistrer";
        public const string LATER = "Plus tard";
        public const string NOW = "Maintenant";
        public const string DOWNLOAD = "Télécharger";
        public const string OPEN = "Ouvrir";
        public const string HELP = "Aide";
        public const string SEND_EMAIL = "Envoyer un mail";
        public const string CALENDAR = "Ajouter à mon agenda";
        public const string DOWNLOAD_APP_MY_OFFERS = "Télécharger Mes Offres";
        public const string OPEN_APP_MY_OFFERS = "Ouvrir Mes Offres";
        
        // Custom dimension for Follow Analytics
        public const uint CUSTOM_DIMENSION_INDEX_LOGGED_IN = 0;
        /// <summary>
        /// The indices are unsigned and run 0, 1, 2, then 4 to 7. No constant here takes 3, so
        /// check the existing numbers before giving a new dimension an index.
        /// </summary>
        public const uint CUSTOM_DIMENSION_INDEX_CATEGORY = 1;
        public const uint CUSTOM_DIMENSION_INDEX_APP_SHORTCUT = 2;

        public const uint CUSTOM_DIMENSION_INDEX_TYPOLOGY = 4;
        public const uint CUSTOM_DIMENSION_INDEX_POPULATION = 5;
        public const uint CUSTOM_DIMENSION_INDEX_ASSEDIC_CODE = 6;
        public const uint CUSTOM_DIMENSION_INDEX_ELIGIBLE_TO_ENRICHED_ACTUALIZATION = 7;
        
        /// <summary>
        /// Names under which custom attributes are set. They pair with the dimension indices above
        /// only by name; nothing in the code links a name to its index.
        /// </summary>
        public const string CUSTOM_ATTRIBUTE_CATEGORY = "Catégorie";
        public const string CUSTOM_ATTRIBUTE_TYPOLOGY = "Typologie";
        public const string CUSTOM_ATTRIBUTE_POPULATION = "Population";
        public const string CUSTOM_ATTRIBUTE_ASSEDIC_CODE = "DR";
        public const string CUSTOM_ATTRIBUTE_ELIGIBLE_TO_ENRICHED_ACTUALIZATION = "Eligible DAC";
        public const string CUSTOM_ATTRIBUTE_ELIGIBLE_TO_DAC_LIGHT = "Actu sans démarche";
        public const string PE_WEB_CONTEXT = "Contexte PE Web";
        public const string PE_WEB_AUTHENTIFICATION = "Authentification PE Web";
        public const string PE_WEB_INSCRIPTION = "Accueil Population PE Web";
        public const string PE_WEB_UPDATE_INFO = "Mettre à jour coordonnées";

        public const string CATEGORY_ENTERTAINMENT_WORKER = "IS";
        public const string CATEGORY_GENERAL_REGIME = "RG";
        /// <summary>
        /// CATEGORY_UNIDENTIFIED and POPULATION_UNIDENTIFIED hold the same string, so the value
        /// alone does not show which attribute it came from.
        /// </summary>
        public const string CATEGORY_UNIDENTIFIED = "Non identifié";
        
        public const string POPULATION_DE_REGISTERED = "DE inscrit";
        public const string POPULATION_DE_REMOVED = "DE radié";
        public const string POPULATION_CANDIDATE = "Candidat";
        public const string POPULATION_BADLY_LOGGED = "Mal logué";
        public const string POPULATION_UNIDENTIFIED = "Non identifié";

        public const string UNKNOWN_DETAILS = "coordonnées manquantes";
    }
}
