using System.Threading.Tasks;

namespace SeldeTo.Core.Managers.ApplicationStart
{
    /// <summary>
    /// Se charge d'initialiser, et de configurer la MainPage de l'application/
    /// </summary>
    public interface IRootNavigationManager
    {
        /// <summary>
        /// Se charge de démarrer la navigation racine de l'application mobile via le mécanisme "Restart". (cf description de Restart).
        /// </summary>
        /// <returns></returns>
        Task Start();

        /// <summary>
        /// Redémarrer l'application complétement.
        ///
        /// La navigation est totalement redémarrée, une nouvelle MainPage est instancié, on perd
        /// toutes les informations de navigation (retour arrière, hiérarchie de page), et on reinstancie toutes les ressources de l'applications.
        /// </summary>
        /// <returns></returns>
        Task Restart(ILaunchAction launchAction = null);

        /// <summary>
        /// Lets callers wait out a Start or Restart instead of polling IsStartingOrRestarting.
        /// </summary>
        Task WaitIfStartingOrRestarting();

        bool IsStarted { get; }

        /// <summary>
        /// A single flag covers both Start and Restart.
        /// </summary>
        bool IsStartingOrRestarting { get; }
    }
}
