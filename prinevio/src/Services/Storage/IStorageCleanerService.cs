/*
 * Exposes one synchronous call that clears the data held for the session.
 */
namespace prinevio.Sources.Services.Storage
{
    public interface IStorageCleanerService
    {
        void CleanSessionData();
    }
}
