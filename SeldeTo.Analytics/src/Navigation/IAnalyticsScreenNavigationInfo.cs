using NodaTime;

namespace SeldeTo.Analytics.Navigation
{
    /// <summary>
    /// Renseigne des informations de navigation associée à un écran
    /// </summary>
    public interface IAnalyticsScreenNavigationInfo
    {
        /// <summary>
        /// Le nom de l'écran
        /// </summary>
        string ScreenName { get; }
        /// <summary>
        /// Le nom de l'écran précédent
        /// </summary>
        string SourceScreenName { get; }
        /// <summary>
        /// Le nom de l'écran suivant
        /// </summary>
        string DestScreenName { get; }
        /// <summary>
        /// Le nom de l'action menant à l'écran
        /// </summary>
        string ActionName { get; }
        /// <summary>
        /// Permet de calculer le temps passé dans un écran
        /// </summary>
        /// <returns>La durée passée dans un écran</returns>
        Duration GetElapsedTime();
    }
}
