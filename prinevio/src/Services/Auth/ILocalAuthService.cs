using System.Threading.Tasks;

namespace prinevio.Sources.Services.Auth
{
    /// <summary>
    /// Chooses which unlock service to use from the current mode.
    /// </summary>
    public interface ILocalAuthServiceProxy
    {
        /// <summary>
        /// Récupère le service identifié par <see cref="LocalAuthMode"/>
        /// </summary>
        ILocalAuthService GetCurrent();
    }

    /// <summary>
    /// Common contract for the PIN and biometric unlock services.
    /// </summary>
    public interface ILocalAuthService
    {
        /// <summary>
        /// Authentifie l'utilisateur selon sa méthode préférentielle.
        /// </summary>
        Task<ILocalAuthenticationResult> Authenticate();

        /// <summary>
        /// Indique si le service est disponible et prêt à authentifier l'utilisateur.
        /// </summary>
        Task<bool> IsAvailable();
    }
}
