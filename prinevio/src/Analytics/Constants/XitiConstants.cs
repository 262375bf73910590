/*
 * Holds the constants for XITI tracking: a sub-site number for error pages, an application name,
 * the yes, no and not-applicable labels, custom dimension indices, and lists of chapter and
 * sub-chapter names. These dimension indices are int and are numbered separately from
 * FollowAnalyticsConstants. For example, the ASSEDIC code dimension is 6 there but 4 here, so an
 * index cannot be reused across the two classes.
 */
namespace prinevio.Sources.Analytics.Constants
{    
    public static class XitiConstants
    {       
        public const int XITI_PAGES_ERREURS_SUB_SITE_ID = 10;
        public const string APPLICATION_NAME = "IxsaVex";

        public const string NOT_APPLICABLE = "N/A";
        public const string YES = "Oui";
        public const string NO = "Non";

        // Custom dimension for XITI
        public const int CUSTOM_DIMENSION_INDEX_ASSEDIC_CODE = 4;
        /// <summary>
        /// Indices 4, 6, 7 and 8 are used and 5 is free. The two eligibility dimensions take 7 and
        /// 8 here, whereas FollowAnalyticsConstants has a single eligibility dimension, at 7.
        /// </summary>
        public const int CUSTOM_DIMENSION_INDEX_AGENCY_SAFIR_CODE = 6;
        public const int CUSTOM_DIMENSION_INDEX_ELIGIBLE_DAC = 7;
        public const int CUSTOM_DIMENSION_INDEX_ELIGIBLE_DAC_LIGHT = 8;

        /// <summary>
        /// Chapter names, kept in alphabetical order of constant name. A value can differ from its
        /// name: CHAPITRE_PDF is "Pop_up_PDF" and CHAPITRE_INFORMATIONS is
        /// "Informations_MonEspace". Read the value, not the name.
        /// </summary>
        public const string CHAPITRE_ACCUEIL = "Accueil";
        public const string CHAPITRE_ACTU = "Actu";
        public const string CHAPITRE_ACTU_AVEC_EVENEMENT = "Actu_avec_evenement";
        public const string CHAPITRE_AGENCES = "Agences";
        public const string CHAPITRE_AGENDA = "Agenda";
        public const string CHAPITRE_ATTESTATIONS = "Attestations";
        public const string CHAPITRE_AUTHENTIFICATION = "Authentification";
        public const string CHAPITRE_CALENDRIER_ACTUALISATION = "Calendrier_actualisation";
        public const string CHAPITRE_CHANGEMENT_DE_SITUATION = "Changement_situation";
        public const string CHAPITRE_COURRIERS = "Courriers";
        public const string CHAPITRE_DAC = "DAC";
        public const string CHAPITRE_DASHBOARD = "Dashboard";
        public const string CHAPITRE_INDEMNISATION = "Indemnisation";
        public const string CHAPITRE_INFORMATIONS = "Informations_MonEspace";
        public const string CHAPITRE_MES_JUSTIFICATIFS = "Mes_justificatifs";
        public const string CHAPITRE_MON_CONSEILLER = "Mon_conseiller";
        public const string CHAPITRE_ONBOARDING = "Onboarding";
        public const string CHAPITRE_PDF = "Pop_up_PDF";
        public const string CHAPITRE_SIMULATION = "Simulation";

        /// <summary>
        /// Sub-chapter names. Most values use underscores, but some use a hyphen, a space or
        /// accents. For example, SOUS_CHAPITRE_OUVRIR_DAC is "Ouvrir-DAC" and
        /// SOUS_CHAPITRE_REPRISE_ACTIVITE is "Reprise d'activité". Copy values exactly rather than
        /// building them from the constant name.
        /// </summary>
        public const string SOUS_CHAPITRE_ACTIVITIES = "Activites";
        public const string SOUS_CHAPITRE_CANDIDAT = "Candidat";
        public const string SOUS_CHAPITRE_COURRIER_FILTRE = "Filtrage_liste_courriers";
        public const string SOUS_CHAPITRE_DECLARATION_ABSENCE = "Declaration_absence";
        public const string SOUS_CHAPITRE_DECLARATION_DEPART_RETRAITE = "Declaration_depart_retraite";
        public const string SOUS_CHAPITRE_DECLARATION_ENTREE_STAGE = "Declaration_entree_stage";
        public const string SOUS_CHAPITRE_DECLARATION_MALADIE = "Declaration_maladie";
        public const string SOUS_CHAPITRE_DECLARATION_MATERNITE = "Declaration_maternite";
        public const string SOUS_CHAPITRE_DECLARATION_REPRISE_ACTIVITE = "Declaration_reprise_activite";
        public const string SOUS_CHAPITRE_ENVOYER_JUSTIFICATIF = "Envoyer_justificatif";
        public const string SOUS_CHAPITRE_ENVOYER_MAIL = "Envoyer_mail";
        public const string SOUS_CHAPITRE_FORMAT_COURRIER = "Courrier";
        public const string SOUS_CHAPITRE_FORMAT_PDF = "PDF";
        public const string SOUS_CHAPITRE_FORMULAIRE = "Formulaire";
        public const string SOUS_CHAPITRE_OUVRIR = "Ouvrir";
        public const string SOUS_CHAPITRE_OUVRIR_DAC = "Ouvrir-DAC";
        public const string SOUS_CHAPITRE_REPRISE_ACTIVITE = "Reprise d'activité";
        public const string SOUS_CHAPITRE_RDV = "RDV_Conseiller";
        public const string SOUS_CHAPITRE_RECHERCHE_EMPLOI = "Recherche_emploi";
        public const string SOUS_CHAPITRE_SITUATIONS_PARTICULIERES = "Situations_particulieres";
        public const string SOUS_CHAPITRE_SUGGESTIONS = "Suggestions";
        public const string SOUS_CHAPITRE_TELECHARGER = "Télécharger";
        public const string SOUS_CHAPITRE_TELECHARGER_DAC = "Télécharger-DAC";
        public const string SOUS_CHAPITRE_UPLOAD_JUSTIFICATIF = "Upload_justificatif";
        public const string SOUS_CHAPITRE_VALIDATION = "Validation";
    }
}
