using System.Threading.Tasks;

namespace SeldeTo.Core.Managers.ApplicationStart
{
    /// <summary>
    /// Only two outcomes. Continue is the first member and therefore the default value, and Blocked
    /// means startup must stop.
    /// </summary>
    public enum ApplicationStartStatus
    {
        /// <summary>
        /// Les actions de démarrages ont été exécutées sans accro.
        /// </summary>
        Continue,

        /// <summary>
        /// Le démarrage de l'application doit être arrêté.
        /// </summary>
        Blocked
    }

    /// <summary>
    /// Gestionnaire des actions de démarrages de l'application.
    /// </summary>
    public interface IApplicationStartManager
    {
        /// <summary>
        /// Execute l'ensemble des actions à faire au moment où l'app démarre.
        /// </summary>
        /// <returns></returns>
        Task<ApplicationStartStatus> Start();
    }
}
