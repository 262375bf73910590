/*
 * Base user model that loads its data through the subclass's InternalLoadUserData and publishes
 * the outcome as bindable properties. Refresh blocks overlapping runs with IsPendingRefresh,
 * stores the outcome in UserRefreshResult and completes a TaskCompletionSource exposed by Ready(),
 * so callers can wait for the current or next refresh to end. UserInfo and StatusInfo are created
 * empty in the constructor, so they exist before the first load.
 */
using prinevio.Sources.Model.User.Enum;
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.User
{
    public abstract class PeUser : PeModelBase, IPeUser
    {
        private static readonly NormeZo.LoggerFacade.ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<PeUser>();

        private PeUserStatusInfo _userStatusInfo;
        protected PeUserInfo _userInfo;

        private bool _isPendingRefresh;

        private UserRefreshResult _userRefreshResult;

        protected abstract Task<UserRefreshResult> InternalLoadUserData();

        /// <summary>
        /// It starts uncompleted, so awaiting Ready() before the first refresh waits until that
        /// refresh ends.
        /// </summary>
        private TaskCompletionSource<object> _readyTcs = new TaskCompletionSource<object>();

        protected PeUser()
        {
            _userInfo = new PeUserInfo();
            _userStatusInfo = new PeUserStatusInfo();
        }

        public async Task<bool> TryRefresh()
        {
            try
            {
                // Any exception from Refresh is swallowed and reported as false; the failure still
                // shows as ERROR in UserRefreshResult.
                await Refresh();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Refresh the user info
        /// </summary>
        public async Task Refresh()
        {
            // A second call during a refresh returns at once without waiting; Ready() is the way
            // to wait for the running one.
            if (IsPendingRefresh)
            {
                return;
            }

            IsPendingRefresh = true;
            // Only a completed source is replaced, so callers already waiting on Ready() keep the
            // source of the refresh in progress.
            if (_readyTcs.Task.IsCompleted)
            {
                _readyTcs = new TaskCompletionSource<object>();
            }

            try
            {
                var result = await InternalLoadUserData();

                if (result == UserRefreshResult.OK || result == UserRefreshResult.UNMANAGED_USER_TYPE)
                {
                    Logger.Debug("Refresh : info=*{0}* status=*{1}*", UserInfo, StatusInfo);
                }

                UserRefreshResult = result;
            }
            catch (Exception e)
            {
                UserRefreshResult = UserRefreshResult.ERROR;
                Logger.Error("PeUser->Refresh : Cannot refresh user {0}", e.Message, e);
                throw;
            }
            finally
            {
                IsPendingRefresh = false;
                // This runs on both success and failure, so Ready() does not stay pending after a
                // refresh ends.
                _readyTcs.TrySetResult(this);
            }
        }

        public Task Ready() => _readyTcs.Task;

        /// <summary>
        /// The OAuth2 session signs the user in: no login credentials are kept here.
        /// </summary>
        SeldeTo.Core.Model.ILoginCredentials SeldeTo.Core.Model.ICoreUser.Credentials => null;

        /// <summary>
        /// A user is made once signed in; a failed refresh shows in UserRefreshResult.
        /// </summary>
        public SeldeTo.Core.Enum.LoginStateEnum AuthStatus => SeldeTo.Core.Enum.LoginStateEnum.LOGIN_OK;

        public bool IsValid { get; private set; } = true;

        /// <summary>
        /// Invalidate only clears this flag; nothing here sets it back to true.
        /// </summary>
        public void Invalidate() => IsValid = false;

        public bool IsPendingRefresh
        {
            get
            {
                return _isPendingRefresh;
            }

            set
            {
                _isPendingRefresh = value;
                OnPropertyChanged("IsPendingRefresh");
            }
        }

        public PeUserInfo UserInfo
        {
            get
            {
                return _userInfo;
            }

            set
            {
                _userInfo = value;
                OnPropertyChanged("UserInfo");
            }
        }

        public PeUserStatusInfo StatusInfo
        {
            get
            {
                return _userStatusInfo;
            }

            set
            {
                _userStatusInfo = value;
                OnPropertyChanged(nameof(StatusInfo));

            }
        }

        public UserRefreshResult UserRefreshResult
        {
            get
            {
                return _userRefreshResult;
            }
            set
            {
                // Listeners are notified only when the value changes, so two refreshes with the
                // same result raise a single notification.
                if (_userRefreshResult != value)
                {
                    _userRefreshResult = value;
                    OnPropertyChanged(nameof(UserRefreshResult));
                }
            }
        }

        public void UpdateStatusInfo(DateTime maxStatusChangeDate,
            StatusUpdateState? statusUpdateState = null,
            DateTime? statusUpdateDate = null)
        {
            // The fields of the existing StatusInfo are changed in place, so the property setter
            // never runs and the change is announced by hand at the end; a null optional argument
            // leaves its field unchanged.
            StatusInfo.MaxStatusChangeDate = maxStatusChangeDate;
            if (statusUpdateState.HasValue)
            {
                StatusInfo.StatusUpdateState = statusUpdateState.Value;
            }
            if (statusUpdateDate.HasValue)
            {
                StatusInfo.StatusUpdateDate = statusUpdateDate.Value;
            }

            OnPropertyChanged(nameof(StatusInfo));
        }
    }
}
