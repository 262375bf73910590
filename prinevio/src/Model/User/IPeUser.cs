using System;
using System.ComponentModel;
using System.Threading.Tasks;
using prinevio.Sources.Model.User.Enum;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.User
{
    /// <summary>
    ///     User for the application
    /// </summary>
    public interface IPeUser : ICoreUser, INotifyPropertyChanged
    {
        /// <summary>
        ///     All user info (profile)
        /// </summary>
        PeUserInfo UserInfo { get; }

        /// <summary>
        ///     All user status info (profile)
        /// </summary>
        PeUserStatusInfo StatusInfo { get; }

        /// <summary>
        /// True while a refresh is in progress.
        /// </summary>
        bool IsPendingRefresh { get; }

        /// <summary>
        ///     Result from Refresh
        /// </summary>
        /// <remarks>Not NullObject pattern here for null safety reason</remarks>
        UserRefreshResult UserRefreshResult { get; }

        /// <summary>
        ///     Load user from refresh token
        /// </summary>
        Task Refresh();

        /// <summary>
        /// Try to Refresh user, return false in case of error. must be used for auto refresh, as it won't logout the user.
        /// </summary>
        Task<bool> TryRefresh();

        /// <summary>
        /// Completes once the user data is loaded and can be read.
        /// </summary>
        Task Ready();

        /// <summary>
        /// Updates the status info locally; leaving a nullable argument null keeps the value it
        /// already has.
        /// </summary>
        void UpdateStatusInfo(DateTime maxStatusChangeDate, StatusUpdateState? statusUpdateState = null, DateTime? statusUpdateDate = null);
    }
}
