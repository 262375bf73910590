/*
 * Coordinates the current user's declaration with a status update backend chosen from app
 * configuration. NewDeclaration and LoadDeclaration each pick the backend model first, then build
 * the declaration through the factory. NewDeclaration passes no data, while LoadDeclaration passes
 * fetched monthly data and an expiry date, and also wraps the fetched confirmation. UpdateStatus
 * normalizes employer names, sends the declaration as a dictionary, and replaces the confirmation
 * only on success. It relies on state set by NewDeclaration or LoadDeclaration, so one of them
 * must run first. A user data change from the session manager clears both current values.
 */
#region

using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NormeZo.LoggerFacade;
using NormeZo.Normalization;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.StatusUpdate.Commons.Utils;

#endregion

namespace prinevio.Sources.Model.StatusUpdate
{
    public class UserStatusDeclarationModel : PeModelBase, IUserStatusDeclarationModel
    {
        private static readonly ILogger Logger = Log.ForContext<UserStatusDeclarationModel>();

        private readonly ISessionManager _sessionManager;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IValterenStatusUpdateModel _valterenStatusUpdateModel;
        private readonly IBrasabexStatusUpdateModel _brasabexStatusUpdateModel;
        private readonly IUserStatusDeclarationFactory _declarationFactory;
        private readonly IMessenger _messenger;

        /// <summary>
        /// Null until NewDeclaration or LoadDeclaration runs; UpdateStatus uses it without a null
        /// check.
        /// </summary>
        private IStatusUpdateModel _currentStatusUpdateManager;
        private IUserStatusDeclaration _currentDeclaration;
        private PeUserDeclarationConfirmation _currentDeclarationConfirmation;

        private bool _disposed;

        /// <summary>
        /// Same as the main constructor but supplies a new UserStatusDeclarationFactory, leaving
        /// the factory parameter for callers that pass their own.
        /// </summary>
        public UserStatusDeclarationModel(ISessionManager sessionManager,
                                          IAppConfiguration appConfiguration,
                                          IValterenStatusUpdateModel valterenStatusUpdateModel,
                                          IBrasabexStatusUpdateModel brasabexStatusUpdateModel,
                                          IMessenger messenger) : this(sessionManager,
                                                                       appConfiguration,
                                                                       valterenStatusUpdateModel,
                                                                       brasabexStatusUpdateModel,
                                                                       new UserStatusDeclarationFactory(),
                                                                       messenger)
        {
        }

        public UserStatusDeclarationModel(ISessionManager sessionManager,
                                          IAppConfiguration appConfiguration,
                                          IValterenStatusUpdateModel valterenStatusUpdateModel,
                                          IBrasabexStatusUpdateModel brasabexStatusUpdateModel,
                                          IUserStatusDeclarationFactory declarationFactory,
                                          IMessenger messenger)
        {
            _sessionManager = sessionManager;
            _appConfiguration = appConfiguration;
            _valterenStatusUpdateModel = valterenStatusUpdateModel;
            _brasabexStatusUpdateModel = brasabexStatusUpdateModel;
            _declarationFactory = declarationFactory;
            _messenger = messenger;
            // The handler is removed only by Dispose(true). Until then, the session manager holds
            // a reference to this model.
            _sessionManager.UserDataChanged += HandleOnUserDataChanged;
        }

        private IPeUser CurrentUser => _sessionManager.CurrentUser;


        public IUserStatusDeclaration CurrentDeclaration
        {
            get => _currentDeclaration;
            private set
            {
                _currentDeclaration = value;
                OnPropertyChanged(nameof(CurrentDeclaration));
            }
        }

        public PeUserDeclarationConfirmation CurrentDeclarationConfirmation
        {
            get => _currentDeclarationConfirmation;
            private set
            {
                _currentDeclarationConfirmation = value;
                OnPropertyChanged(nameof(CurrentDeclarationConfirmation));
            }
        }

        public IUserStatusDeclaration NewDeclaration()
        {
            SetCurrentStatusUpdateManager();
            // Passes no monthly data and the DateTime default as expiry. The confirmation is not
            // reset, so one from an earlier load stays in place.
            CurrentDeclaration = _declarationFactory.CreateFrom(CurrentUser, null, default(DateTime));
            return CurrentDeclaration;
        }

        public async Task<IUserStatusDeclaration> LoadDeclaration()
        {
            SetCurrentStatusUpdateManager();

            // If this fetch throws, the method stops before either property is assigned, leaving
            // the previous declaration and confirmation in place.
            var statusUpdateInfoDsmData = await _currentStatusUpdateManager.GetStatusUpdateInfoDsm(false);

            CurrentDeclaration = _declarationFactory.CreateFrom(CurrentUser,
                                                                statusUpdateInfoDsmData.MonthlyCaseDeclaration,
                                                                statusUpdateInfoDsmData.ExpiryDate);

            // Set after the declaration, so the property change for CurrentDeclaration is raised
            // before the one for the confirmation.
            CurrentDeclarationConfirmation = new PeUserDeclarationConfirmation(statusUpdateInfoDsmData.Confirmation, _messenger);
            return CurrentDeclaration;
        }

        public async Task<StatusUpdateSaveEvtResponseData> UpdateStatus(bool forceIncoherence = false)
        {
            NormalizeEmployersWithoutDiacritics();

            // No exception from the save is caught here; it propagates to the caller after the
            // employer names have already been rewritten.
            var response = await _currentStatusUpdateManager.SaveStatusUpdate(forceIncoherence,
                                                                 CurrentDeclaration.ToDictionary());

            // Status 0 is treated as success. Any other value keeps the old confirmation and logs
            // the error, and the response is still returned for the caller to inspect.
            if (response.Status == 0)
            {
                CurrentDeclarationConfirmation = new PeUserDeclarationConfirmation(response.Confirmation, _messenger);
            }
            else
            {
                Logger.Error("UpdateStatus : ERROR {0}: {1}", response.Status, response.ErrorMessage);
            }

            return response;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing, and the event is unhooked only on
        /// the explicit Dispose path.
        /// </summary>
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

        /// <summary>
        /// Re-read on every create or load, so a change to IsValterenOpen takes effect on the next
        /// declaration rather than in the middle of one.
        /// </summary>
        private void SetCurrentStatusUpdateManager()
        {
            if (_appConfiguration.IsValterenOpen)
            {
                _currentStatusUpdateManager = _valterenStatusUpdateModel;
            }
            else
            {
                _currentStatusUpdateManager = _brasabexStatusUpdateModel;
            }
        }

        private void NormalizeEmployersWithoutDiacritics()
        {
            // Rewrites each employer value in place before saving, so the declaration the user
            // sees also loses its diacritics. With zero work periods, nothing happens.
            for (var x = 0; x < CurrentDeclaration.WorkedPeriodically.DeclarationEvent.Count; x++)
            {
                var normalizeEmployers = CurrentDeclaration.WorkedPeriodically.DeclarationEvent[x].Employer.Value.NormalizeWithoutDiacritics();
                CurrentDeclaration.WorkedPeriodically.DeclarationEvent[x].Employer.Value = normalizeEmployers;
            }
        }

        /// <summary>
        /// The user argument is not used. Any change clears both values, and CurrentDeclaration
        /// raises a property change, so the next use needs a new create or load.
        /// </summary>
        private void HandleOnUserDataChanged(IPeUser user)
        {
            CurrentDeclaration = null;
            CurrentDeclarationConfirmation = null;
        }
    }
}
