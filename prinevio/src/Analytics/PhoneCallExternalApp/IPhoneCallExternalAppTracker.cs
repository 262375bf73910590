/*
 * Single-call tracker for opening an external phone call application.
 */
namespace prinevio.Sources.Analytics.PhoneCallExternalApp
{
    public interface IPhoneCallExternalAppTracker
    {
        void PhoneCallExternalAppOpened();
    }
}
