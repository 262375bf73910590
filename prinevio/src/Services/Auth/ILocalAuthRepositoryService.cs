/*
 * Stores the local authentication mode, which is loaded back as a nullable value, together with a
 * uid string, and offers a Clear operation.
 */
namespace prinevio.Sources.Services.Auth
{
    public interface ILocalAuthRepositoryService
    {
        void Clear();
        LocalAuthMode? LoadLocalAuthMode();
        void SaveLocalAuthMode(LocalAuthMode mode);
        string LoadUid();
        void SaveUid(string uid);
    }
}
