/*
 * Keeps one declaration validator matching the current user and the current status declaration,
 * and hands it out on request. The constructor reads both values, subscribes to their change
 * events and builds the first validator; each later event swaps in a new one. When either the user
 * or the declaration is null, NullValidator is used instead. Dispose unsubscribes from both
 * events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public class UserStatusDeclarationValidatorProviderService : IUserStatusDeclarationValidatorProvider, IDisposable
    {
        private readonly ISessionManager _session;
        private readonly IUserStatusDeclarationModel _userStatusDeclarationManager;

        private IPeUser _user;
        private IUserStatusDeclaration _decl;
        private bool _disposed;

        /// <summary>
        /// Holds one entry, the current validator, under the key true. It also serves as the lock
        /// object for UpdateValidators and GetDeclarationValidator.
        /// </summary>
        private readonly Dictionary<bool, IUserStatusDeclarationValidator> _curValidators
            = new Dictionary<bool, IUserStatusDeclarationValidator>();

        public UserStatusDeclarationValidatorProviderService(ISessionManager session,
            IUserStatusDeclarationModel userStatusDeclarationManager)
        {
            _session = session;
            _userStatusDeclarationManager = userStatusDeclarationManager;

            _user = _session.CurrentUser;
            _decl = _userStatusDeclarationManager.CurrentDeclaration;

            _session.UserDataChanged += OnUserLoginChanged;
            _userStatusDeclarationManager.PropertyChanged += OnUserStatusDeclarationPropertyChanged;

            // Builds the first entry here so GetDeclarationValidator finds the key true before any
            // event fires; otherwise the lookup would throw KeyNotFoundException.
            UpdateValidators();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so the handlers are removed only once.
            if (_disposed)
                return;

            if (disposing)
            {
                _session.UserDataChanged -= OnUserLoginChanged;
                _userStatusDeclarationManager.PropertyChanged -= OnUserStatusDeclarationPropertyChanged;
            }

            _disposed = true;
        }

        private void OnUserLoginChanged(IPeUser user)
        {
            _user = user;
            UpdateValidators();
        }

        private void OnUserStatusDeclarationPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Other property changes on the model are ignored; only a change to CurrentDeclaration
            // triggers a rebuild.
            if (args.PropertyName == nameof(_userStatusDeclarationManager.CurrentDeclaration))
            {
                _decl = _userStatusDeclarationManager.CurrentDeclaration;
                UpdateValidators();
            }
        }

        private void UpdateValidators()
        {
            lock (_curValidators)
            {
                // Clearing first keeps a single entry, because Add on an existing true key would
                // throw ArgumentException.
                _curValidators.Clear();

                if (_user != null && _decl != null)
                {
                    // A new validator is built on every change. Instances already handed out keep
                    // the user and declaration they were created with.
                    _curValidators.Add(true, new UserDeclarationValidator(_user, _decl));
                }
                else
                {
                    var validator = new NullValidator();
                    _curValidators.Add(true, validator);
                }
            }
        }

        public IUserStatusDeclarationValidator GetDeclarationValidator()
        {
            // Read under the same lock as UpdateValidators, so it never sees the dictionary
            // between Clear and Add.
            lock (_curValidators)
            {
                return _curValidators[true];
            }
        }

        /// <summary>
        /// Used whenever the user or the declaration is null: nothing must be declared, Validate
        /// returns false, and MandatoryStatements returns the same empty list on every call.
        /// </summary>
        private class NullValidator : IUserStatusDeclarationValidator
        {
            public bool MustDeclare(IStatusStatement statement)
            {
                return false;
            }

            public bool Validate()
            {
                return false;
            }

            public IList<IStatusStatement> MandatoryStatements()
            {
                return _mandatoryStatements;
            }

            private readonly List<IStatusStatement> _mandatoryStatements = new List<IStatusStatement>();
        }
    }
}
