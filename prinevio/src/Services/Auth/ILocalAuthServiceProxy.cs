/*
 * Gives access to the ILocalAuthService currently in use and to its LocalAuthMode.
 */
namespace prinevio.Sources.Services.Auth
{
    public interface ILocalAuthServiceProxy
    {
        ILocalAuthService GetCurrent();
        LocalAuthMode GetCurrentMode();
    }
}
