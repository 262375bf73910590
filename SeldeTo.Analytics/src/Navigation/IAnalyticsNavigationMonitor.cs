using System;

namespace SeldeTo.Analytics.Navigation
{
    /// <summary>
    /// Permet de lier des événements requêtés des proxies à des informations de navigation
    /// </summary>
    public interface IAnalyticsNavigationMonitor
    {
        /// <summary>
        /// Déclenché lors de l'entrée dans un écran
        /// </summary>
        event EventHandler<ScreenChangedEventArgs> ScreenEntering;
        /// <summary>
        /// Déclenché lors de la sortie d'un écran
        /// </summary>
        event EventHandler<ScreenChangedEventArgs> ScreenExiting;
        /// <summary>
        /// <see cref="IAnalyticsScreenNavigationInfo"/> courant lors de la survenue d'un evenement
        /// </summary>
        IAnalyticsScreenNavigationInfo CurrentNavigationInfo { get; }
        /// <summary>
        /// Permet de récupérer l'<see cref="IAnalyticsScreenNavigationInfo"/> associé à un écran  précis
        /// </summary>
        /// <param name="screenName">Le nom de l'écran</param>
        /// <returns>
        /// Le <see cref="IAnalyticsScreenNavigationInfo"/>  s'il existe,
        /// sinon la valeur en cache du <see cref="IAnalyticsScreenNavigationInfo"/>
        /// ou null en cas de cache miss
        /// </returns>
        IAnalyticsScreenNavigationInfo GetNavigationInfo(String screenName);
    }
}
