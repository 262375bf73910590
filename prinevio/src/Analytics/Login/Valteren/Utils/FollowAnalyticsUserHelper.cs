/*
 * Converts user typology codes and user categories into the labels sent with FollowAnalytics login
 * events. Codes are looked up in a fixed table: null or empty codes give N/A, and codes not in the
 * table give Non identifié.
 */
using prinevio.Sources.Model.User.Enum;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Analytics.Login.Valteren.Utils
{
    public static class FollowAnalyticsUserHelper
    {
        /// <summary>
        /// For example, DE7 maps to Mal logué while DE10 maps to DE inscrit, so each code needs its
        /// own entry.
        /// </summary>
        private static readonly Mapper<string, string> _typologyToPopulationMapper = new Mapper<string, string>()
        {
            { "DE1", "DE inscrit" },
            { "DE2", "DE inscrit" },
            { "DE3", "DE inscrit" },
            { "DE4", "DE inscrit" },
            { "DE5", "DE inscrit" },
            { "DE6", "DE inscrit" },
            { "DE7", "Mal logué" },
            { "DE8", "Mal logué" },
            { "DE9", "Mal logué" },
            { "DE10", "DE inscrit" },
            { "DE20", "DE inscrit" },
            { "DE30", "DE inscrit" },
            { "RAD1", "DE radié" },
            { "RAD2", "DE radié" },
            { "RAD3", "DE radié" },
            { "RAD4", "DE radié" },
            { "RAD5", "DE radié" },
            { "RAD6", "DE radié" },
            { "RAD10", "DE radié" },
            { "RAD20", "DE radié" },
            { "RAD30", "DE radié" },
            { "C1", "Candidat" },
            { "C2", "Candidat" },
            { "C3", "Candidat" },
            { "C4", "Mal logué" }
        };

        public static string GetUserPopulation(string userTypology)
        {
            // Checked first so that a missing code is reported as N/A rather than Non identifié.
            if (string.IsNullOrEmpty(userTypology))
            {
                return "N/A";
            }

            return _typologyToPopulationMapper.ToOrDefault(userTypology, "Non identifié");
        }

        public static string GetUserCategory(UserCategory userCategory)
        {
            // Only two categories have labels; UNKNOWN and any other value give N/A.
            switch (userCategory)
            {
                case UserCategory.GENERAL_REGIME:
                    return "RG";
                case UserCategory.ENTERTAINMENT_WORKER:
                    return "IS";
                default:
                    return "N/A";
            }
        }
    }
}
