/*
 * Declares two tracking calls, one for a session-lock click and one for a logout click.
 */
namespace prinevio.Sources.Services.Session.Popups
{
    public interface IValterenDisconnectPopupTracker
    {
        void LockSessionClicked();
        void LogoutClicked();
    }
}
