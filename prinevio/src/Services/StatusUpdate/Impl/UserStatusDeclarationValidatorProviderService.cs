/*
 * Hands out the declaration validator that matches the configured status update mode. It keeps two
 * validators keyed by bool: true for the with-events version and false for the without-events one.
 * The validators are rebuilt when the session's logged-in user changes, and when the user's
 * current declaration object is found to have changed. The constructor leaves _decl null, so it
 * always starts with null validators. The first GetDeclarationValidator call for a user whose
 * current declaration is set then rebuilds the real ones.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Impl;
using prinevio.Sources.Model.User;
using SeldeTo.Core.Session;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Services.StatusUpdate.Impl
{
    /// <summary>
    /// Provides the declaration validator.
    /// It listens to user login changes in order to recreate new validators
    /// </summary>
    public class UserStatusDeclarationValidatorProviderService : IUserStatusDeclarationValidatorProvider, IDisposable
    {

        private readonly IConfigProvider _configManager;
        private readonly ISessionManager<IPeUser> _session;

        private IPeUser _user;
        private IUserStatusDeclaration _decl;
        /// <summary>
        /// Also serves as the lock object for rebuilding and reading.
        /// </summary>
        private Dictionary<bool, IUserStatusDeclarationValidator> _curValidators = new Dictionary<bool, IUserStatusDeclarationValidator>();

        /// <summary>
        /// Fallback used without a user or declaration: nothing is mandatory and Validate is always
        /// false, so a missing declaration never validates.
        /// </summary>
        private class NullValidator : IUserStatusDeclarationValidator
        {
            private List<IStatusStatement> _mandatoryStatements = new List<IStatusStatement>();

            public bool MustDeclare(IStatusStatement statement)
            {
                return false;
            }

            public bool Validate()
            {
                return false;
            }

            public IList<IStatusStatement> MandatoryStatements
            {
                get
                {
                    return _mandatoryStatements;
                }
            }
        }

        public UserStatusDeclarationValidatorProviderService(ISessionManager<IPeUser> session, IConfigProvider configManager)
        {
            _configManager = configManager;
            _session = session;
            _user = _session.CurrentUser;

            // Dispose removes this handler.
            _session.OnUserLoginChanged += OnUserLoginChanged;

            UpdateValidators();
        }

        public void Dispose() 
        {
            _session.OnUserLoginChanged -= OnUserLoginChanged;
        }

        private void OnUserLoginChanged(IPeUser user) 
        {
            _user = user;
            // A null user gives a null declaration, which leads to null validators.
            _decl = _user.IfNotNull(_ =>_user.CurrentDeclaration, null);
            UpdateValidators();
        }
        
        private void UpdateValidators()
        {
            // Clearing and refilling happen under the same lock that GetDeclarationValidator
            // takes, so a reader never sees the map empty.
            lock (_curValidators) {
                _curValidators.Clear();
                if ((_user != null) && (_decl != null)) {
                    _curValidators.Add(true, new UserDeclarationValidatorWithEvents(_user, _decl)); // Events version
                    _curValidators.Add(false, new UserDeclarationValidatorWithoutEvents(_user, _decl)); // no-Events version 
                } else {
                    // One instance serves both keys.
                    var newValidator = new NullValidator();

                    _curValidators.Add(true, newValidator); // Events version
                    _curValidators.Add(false, newValidator); // no-Events version 

                }
            }
        }

        public IUserStatusDeclarationValidator GetDeclarationValidator()
        {
            // Compares references: replacing CurrentDeclaration with a new object triggers a
            // rebuild, and a null one switches back to null validators.
            if ((_user != null) && (_decl != _user.CurrentDeclaration)) {
                _decl = _user.CurrentDeclaration;
                UpdateValidators();
            }

            lock (_curValidators) {
                // The config flag is read on every call, so changing it selects the other
                // validator without a rebuild.
                return _curValidators[_configManager.IsStatusUpdateWithEvents];
            }
        }
    }
}
