/*
 * End-of-process analytics event, not an IEvent. It is initialized from the user and updated from
 * the status declaration and the device service. SetType sets its type, and AsEvent converts it.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.User;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Analytics.StatusUpdate.EndOfProcess.Event
{
    public interface IEndOfProcessEvent
    {
        void Initialize(IPeUser user);
        void Update(IUserStatusDeclaration declaration, IDeviceService deviceService);

        void SetType(EndOfProcessType type);
        FollowAnalyticsEvent AsEvent();
    }
}
