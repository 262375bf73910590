using System;

namespace SeldeTo.Analytics.Navigation
{
    /// <summary>
    /// Permet de transmettre des informations de 'navigation' entre les différents ViewModels de l'application
    /// </summary>
    public interface IAnalyticsNavigationController
    {
        /// <summary>
        /// Indique s'il est possible d'entrer deux fois d'affilé dans le même écran
        /// </summary>
        bool CanReEnterScreen { get; set; }
        /// <summary>
        /// Met à jour le contexte de navigation en prévision de l'entrée d'un écran
        /// </summary>
        /// <param name="screenKey">La clé de l'écran</param>
        void EnterScreen(String screenKey);
        /// <summary>
        /// Met à jour le contexte de navigation en prévision de la sortie d'un 'écran'
        /// </summary>
        /// <param name="exitAction">Le nom de l'action de sortie</param>
        void PrepareExitAction(String exitAction);
    }
}
