/*
 * Persists a single AccountStorage model through load, save and clear operations.
 */
using prinevio.Sources.Model.Session.AccountStorage;

namespace prinevio.Sources.Services.Auth.Account.Storage
{
    public interface IAccountStorageService
    {
        AccountStorage Load();
        void Save( AccountStorage account);
        void Clear();
    }
}
