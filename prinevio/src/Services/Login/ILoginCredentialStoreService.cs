/*
 * Persists the saved login id, whether that id must be stored, and whether saving it is
 * authorized; the authorization flag is read back as a nullable bool.
 */
namespace prinevio.Sources.Services.Login
{
    public interface ILoginCredentialStoreService
    {
        void StoreLoginId(string loginId);
        string GetLoginId();
        void ResetLoginId();
        void StoreLoginMustBeStored(bool loginMustBeStored);
        bool IsLoginMustBeStored();
        void StoreSaveLoginAuthorized(bool isSaveLoginAuthorized);
        bool? IsSaveLoginAuthorized();
    }
}
