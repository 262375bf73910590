using SeldeTo.Core.Model;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Model
{
    /// <summary>
    /// This is a specialization of our models that are actually authentication status dependent.
    /// For example, an Agent model will always use user's PE credentials to authenticate to services.
    /// </summary>
    public interface IUserAuthDependentModel : IUpdatableModel<ModelStatus>
    {
        /// <summary>
        /// Inject the current user authentication status to this model.
        /// </summary>
        /// <param name="fullCredentials">Credentials, or null if the user is not logged.</param>
        void SetUserAuth(PeFullCredentials fullCredentials);
    }
}
