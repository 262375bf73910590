using prinevio.Sources.Analytics.Constants;

namespace prinevio.Sources.Analytics
{
    /// <summary>
    /// Levels of the AT Internet page names, from the chapter down to the sub-sub-chapter.
    /// </summary>
    public static class AtInternetAnalytics
    {
        public static class Chapters
        {
            public const string AUTHENTIFICATION = XitiConstants.CHAPITRE_AUTHENTIFICATION;
            public const string INDEMNISATION = XitiConstants.CHAPITRE_INDEMNISATION;
            public const string SIMULATION = XitiConstants.CHAPITRE_SIMULATION;
        }

        public static class SubChapters
        {
            /// <summary>
            /// Same text as the action tags of the security choice page.
            /// </summary>
            public const string CHOIX_TYPE_SECURITE = "Choix_type_securite";
            public const string REPRISE_ACTIVITE = XitiConstants.SOUS_CHAPITRE_REPRISE_ACTIVITE;
        }

        public static class SubSubChapters
        {
            public const string SAISIE_CRITERES = "Saisie_criteres";
            public const string RESULTS = "Resultats";
        }
    }
}
