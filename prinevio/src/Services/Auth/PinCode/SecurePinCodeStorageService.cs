/*
 * Stores the PIN code and its failed-attempt counter under two keys in secure storage. Saving a
 * code also resets the counter to 0 and raises PinCodeSaved, and deleting the code removes the
 * counter as well. The counter is stored as text and read back by parsing, with 0 used when it is
 * absent or cannot be parsed. Every public method logs and rethrows storage exceptions, but the
 * FailedAttempts property does not catch them.
 */
using System;
using prinevio.Sources.Model.PinCode;
using NormeZo.SecureStorage;
using ILogger = NormeZo.LoggerFacade.ILogger;

namespace prinevio.Sources.Services.Auth.PinCode
{
    /// <summary>
    /// Implémentation d'un <code>IPinCodeStorageService</code> basée sur l'utilisation d'un <code>ISecureStorageService</code>.
    /// </summary>
    public class SecurePinCodeStorageService : IPinCodeStorageService
    {
        //Injected
        private readonly ISecureStorageService _secureStorageService;

        private static readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<SecurePinCodeStorageService>();

        private const string PINCODE_STORAGE_KEY = "secretPinCode";
        private const string PINCODE_FAILED_ATTEMPTS_KEY = "secretPinCodeFailedAttempts";

        // Event Handler
        public event EventHandler PinCodeSaved = delegate { };

        /// <summary>
        /// Read from storage on every access; the value is not cached.
        /// </summary>
        public uint FailedAttempts => CountFailedAttempts();

        public SecurePinCodeStorageService(ISecureStorageService secureStorageService)
        {
            _secureStorageService = secureStorageService;
        }

        public void Save(Pincode pincode)
        {
            try
            {
                _secureStorageService.SetValue(PINCODE_STORAGE_KEY, pincode.Code);
                // A newly saved code starts with a counter of zero.
                _secureStorageService.SetValue(PINCODE_FAILED_ATTEMPTS_KEY, "0");

                // Raised only after both writes succeed, so a storage exception skips it.
                PinCodeSaved(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Logger.Error("Save -> Unexpected exception occurred: {0}", ex.Message, ex);
                throw;
            }
        }

        public bool IsCodeSet()
        {
            try
            {
                return _secureStorageService.HasKey(PINCODE_STORAGE_KEY);
            }
            catch (Exception ex)
            {
                Logger.Error("IsCodeSet -> Unexpected exception occurred: {0}", ex.Message, ex);
                throw;
            }
        }

        public Pincode Load()
        {
            try
            {
                // There is no existence check here: the value read, or the null default, is passed
                // straight to Pincode.
                var value = _secureStorageService.GetValue(PINCODE_STORAGE_KEY, null);

                return new Pincode(value);
            }
            catch (Exception ex)
            {
                Logger.Error("Load -> Unexpected exception occurred: {0}", ex.Message, ex);
                throw;
            }
        }

        public void Delete()
        {
            try
            {
                // When no code is stored, nothing is deleted, not even a leftover counter.
                if (IsCodeSet())
                {
                    _secureStorageService.DeleteKey(PINCODE_STORAGE_KEY);

                    if (_secureStorageService.HasKey(PINCODE_FAILED_ATTEMPTS_KEY))
                    {
                        _secureStorageService.DeleteKey(PINCODE_FAILED_ATTEMPTS_KEY);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Delete -> Unexpected exception occurred: {0}", ex.Message, ex);
                throw;
            }
        }

        public uint IncrementFailedAttempts()
        {
            try
            {
                // For example, a stored "2" gives 3, which is written back and returned. A missing
                // value counts up from 0.
                var numAttempts = CountFailedAttempts() + 1;

                _secureStorageService.SetValue(PINCODE_FAILED_ATTEMPTS_KEY, numAttempts.ToString());

                return numAttempts;
            }
            catch (Exception ex)
            {
                Logger.Error("IncrementFailedAttempts -> Unexpected exception occurred: {0}", ex.Message, ex);
                throw;
            }
        }

        public void ResetFailedAttempts()
        {
            try
            {
                // Deletes the key without first checking that it exists, unlike Delete.
                _secureStorageService.DeleteKey(PINCODE_FAILED_ATTEMPTS_KEY);
            }
            catch (Exception ex)
            {
                Logger.Error("ResetFailedAttempts -> Unexpected exception occurred: {0}", ex.Message, ex);
                throw;
            }
        }

        private uint CountFailedAttempts()
        {
            uint numAttempts = 0;
            var numString = _secureStorageService.GetValue(PINCODE_FAILED_ATTEMPTS_KEY, null);

            // The TryParse return value is ignored. On failure it sets the count to 0, so null,
            // "-1" or any other non-number counts as zero attempts.
            uint.TryParse(numString, out numAttempts);

            return numAttempts;
        }
    }
}
