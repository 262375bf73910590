/*
 * Loads a user by unique identifier and returns a refresh result. It exposes the user, a loaded
 * flag and an Invalidate call.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Model.User
{
    public interface IValterenUserLoader
    {
        IPeUser User { get; }

        bool IsLoaded { get; }

        Task<UserRefreshResult> LoadUser(string uniqueId);

        void Invalidate();
    }
}
