/*
 * Declares two parameterless calls that acquire and release a device wake lock.
 */
namespace SeldeTo.DocumentScanner.Services
{
    public interface IDeviceWakeLockManager
    {
        void Acquire();

        void Release();
    }
}
