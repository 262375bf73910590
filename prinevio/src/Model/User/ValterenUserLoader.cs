/*
 * Creates and refreshes the current VALTEREN user for a unique id, exposes it through User, and
 * reports its typology and category to the info tracker. Invalidate drops the user and clears
 * IsLoaded, so the next LoadUser starts from a new instance.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Enum;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.User
{
    /// <summary>
    /// Holds the current VALTEREN user; the lock guards the reference only, not the user's contents.
    /// </summary>
    public class ValterenUserLoader : IValterenUserLoader
    {
        private static readonly NormeZo.LoggerFacade.ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<ValterenUserLoader>();
        private readonly IUserFactory _userFactory;

        private readonly IPeUserInfoTracker _userInfoTracker;

        private IPeUser _user;
        private readonly object _userLock = new object();

        public ValterenUserLoader(IUserFactory userFactory, IPeUserInfoTracker userInfoTracker)
        {
            _userFactory = userFactory;
            _userInfoTracker = userInfoTracker;
        }

        public IPeUser User
        {
            get
            {
                lock (_userLock)
                {
                    return _user;
                }
            }

            private set
            {
                if (_user != value)
                {
                    lock (_userLock)
                    {
                        _user = value;
                    }
                }
            }
        }

        public bool IsLoaded { get; private set; }

        public async Task<UserRefreshResult> LoadUser(string uniqueId)
        {
            try
            {
                // A new user replaces any previous one before refreshing; an exception from
                // Refresh propagates to the caller.
                User = _userFactory.CreateValterenUser(uniqueId);
                await User.Refresh();

                // This check comes after the await because Invalidate may have set User to null
                // while the refresh ran.
                if (null == User)
                {
                    Logger.Warn("Cannot refresh : user is null. Maybe session is expired");
                    return UserRefreshResult.ERROR;
                }

                // The tracker is called only when a typology code was loaded.
                if (!string.IsNullOrEmpty(User.UserInfo.TypologyCode))
                {
                    _userInfoTracker.ValterenUserTypologyRetrieved(User.UserInfo.TypologyCode, User.UserInfo.TypologyLabel);
                    _userInfoTracker.ValterenUserCategoryRetrieved(User.UserInfo.UserCategory);
                }

                var result = User.UserRefreshResult;
                Logger.Debug("userRefreshResult = {0}", result);
                return result;
            }
            finally
            {
                // IsLoaded becomes true even when LoadUser throws, so it marks an attempted load,
                // not a successful one.
                IsLoaded = true;
            }
        }

        public void Invalidate()
        {
            User = null;
            IsLoaded = false;
        }
    }
}
