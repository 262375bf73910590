using System.ComponentModel;
using System.Threading.Tasks;

namespace NormeZo.FollowAnalytics
{
    /// <summary>
    /// Whether the user gets push notifications: opted in with the SDK and allowed by the system.
    /// PropertyChanged is raised when IsPushNotificationEnabled changes.
    /// </summary>
    public interface IPushNotificationManager : INotifyPropertyChanged
    {
        bool IsPushNotificationEnabled { get; }

        /// <summary>
        /// Reads the opt-in and the system state again.
        /// </summary>
        Task RefreshIsPushNotificationEnabled();

        /// <summary>
        /// Enabling first asks for the system permission; false when it is not given, and the
        /// value is then left unchanged.
        /// </summary>
        Task<bool> TryUpdateIsPushNotificationEnabled(bool isEnabled);
    }
}
