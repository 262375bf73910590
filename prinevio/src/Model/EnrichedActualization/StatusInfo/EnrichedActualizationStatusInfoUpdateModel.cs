/*
 * Keeps a status value in step with the session's current user. The status starts as NO_INFO. It
 * is mapped from the user's refresh result whenever a user is set, or when that user reports a
 * change to its pending flag or its refresh result. It returns to NO_INFO when the session reports
 * no user. AsyncUpdate, run through the updatable base, asks an IValterenUser to refresh its
 * status info and sets OK or UNAVAILABLE from the outcome. Dispose removes the session
 * subscription made in the constructor.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Enum;
using SeldeTo.Core.Model;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.EnrichedActualization.StatusInfo
{
    public class EnrichedActualizationStatusInfoUpdateModel
        : PeUpdatableModelBase<ModelStatus>
        , IEnrichedActualizationStatusInfoUpdateModel
    {
        #region private readonly attributes
        private static readonly ILogger Logger = Log.ForContext<EnrichedActualizationStatusInfoUpdateModel>();

        private readonly ISessionManager _sessionManager;
        #endregion private readonly attributes

        #region private attributes
        private IPeUser _currentUser;
        private bool _disposed = false;
        #endregion private attributes

        #region public constructors
        public EnrichedActualizationStatusInfoUpdateModel(ISessionManager sessionManager)
        {
            _sessionManager = sessionManager;

            Status = ModelStatus.NO_INFO;
            // Set after Status so that a user who is already present can replace NO_INFO with its
            // mapped status.
            CurrentUser = _sessionManager.CurrentUser;
            _sessionManager.UserDataChanged += HandleOnUserDataChanged;
        }
        #endregion public constructors

        #region private properties
        /// <summary>
        /// Moves the property-change subscription from the old user to the new one, so only the
        /// current user's changes drive Status.
        /// </summary>
        private IPeUser CurrentUser
        {
            get => _currentUser;
            set
            {
                if (_currentUser != null)
                {
                    _currentUser.PropertyChanged -= HandleOnCurrentUserPropertyChanged;
                }
                _currentUser = value;
                if (_currentUser != null)
                {
                    // Status is mapped before subscribing; a null user leaves Status unchanged
                    // here.
                    UpdateStatusForUser();
                    _currentUser.PropertyChanged += HandleOnCurrentUserPropertyChanged;
                }
            }
        }
        #endregion private properties

        #region Disposable

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _sessionManager.UserDataChanged -= HandleOnUserDataChanged;
                }

                _disposed = true;
            }
        }

        #endregion Disposable

        #region implement PeUpdatableModelBase<ModelStatus>
        internal override async Task AsyncUpdate()
        {
            // Only an IValterenUser can refresh status info; with any other user or no user this does
            // nothing and the status stays as it is.
            if (_sessionManager.CurrentUser is IValterenUser user)
            {
                try
                {
                    // The pending flag is raised for the length of the refresh and lowered in
                    // finally, whether the refresh succeeds or fails.
                    IsUpdatePending = true;
                    await user.RefreshStatusInfo();
                    Status = ModelStatus.OK;
                }
                catch (Exception e)
                {
                    // A failed refresh is logged and marks the status UNAVAILABLE; the exception
                    // is not passed on to the caller.
                    Logger.Error("AsyncUpdate -> Error refreshing user's status info: {0}", new object[] { e.Message, e });
                    Status = ModelStatus.UNAVAILABLE;
                }
                finally
                {
                    IsUpdatePending = false;
                }
            }
        }
        #endregion implement PeUpdatableModelBase<ModelStatus>

        #region private methods
        private void UpdateStatusForUser()
        {
            // While the user is still refreshing, Status keeps its previous value until a later
            // change notification arrives.
            if (!CurrentUser.IsPendingRefresh)
            {
                switch (CurrentUser.UserRefreshResult)
                {
                    case UserRefreshResult.OK:
                        Status = ModelStatus.OK;
                        break;
                    case UserRefreshResult.ERROR:
                        Status = ModelStatus.UNAVAILABLE;
                        break;
                    // Any result other than OK or ERROR maps to NO_INFO.
                    default:
                        Status = ModelStatus.NO_INFO;
                        break;
                }
            }
        }
        #endregion private methods

        #region events

        private void HandleOnUserDataChanged(IPeUser user)
        {
            CurrentUser = user;
            // The CurrentUser setter skips the mapping for null, so the reset to NO_INFO happens
            // here.
            if (user == null)
            {
                Status = ModelStatus.NO_INFO;
            }
        }

        private void HandleOnCurrentUserPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // nameof yields the bare member names, so only changes to these two properties remap
            // the status and all other property changes are ignored.
            if (args.PropertyName == nameof(CurrentUser.IsPendingRefresh) ||
                args.PropertyName == nameof(CurrentUser.UserRefreshResult))
            {
                UpdateStatusForUser();
            }
        }
        #endregion events
    }
}
