/*
 * Wraps another validator and skips it when bypass is enabled. The flag starts from the provider's
 * BypassAccessTokenValidation, follows each ConfigChanged until disposal, and can also be set
 * directly. Without a provider, the flag starts false.
 */
using System;
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2.Services.Validators
{
	public class BypassableAccessTokenResponseValidator : IAccessTokenResponseValidator, IBypassableAccessTokenResponseValidator, IDisposable
	{
        private readonly IAccessTokenResponseValidator _baseValidator;
        private readonly IOAuth2ConfigProvider _configProvider;
        private bool _disposed;

		public BypassableAccessTokenResponseValidator(IAccessTokenResponseValidator baseValidator) : this(baseValidator, null)
		{
		}

		public BypassableAccessTokenResponseValidator(IAccessTokenResponseValidator baseValidator, IOAuth2ConfigProvider configProvider)
		{
			_baseValidator = baseValidator;
            _configProvider = configProvider;
            if(configProvider != null)
            {
                _configProvider.ConfigChanged += HandleOAuth2ConfigChanged;
                BypassValidationEnabled = _configProvider.Config.BypassAccessTokenValidation;
            }
            else
            {
                BypassValidationEnabled = false;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribing drops the provider's reference to this validator; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!_disposed)
            {
                if(disposing)
                {
                    if(_configProvider != null)
                    {
                        _configProvider.ConfigChanged -= HandleOAuth2ConfigChanged;
                    }
                }
                _disposed = true;
            }
        }

		public bool BypassValidationEnabled { get; set; }

		public void Validate(AccessTokenResponse response, OAuth2AuthorizationRequest authorizationRequest)
		{
			if(ShouldBypassValidation(response)) {
				return;
			}
		    _baseValidator.Validate(response, authorizationRequest);
		}

        private void HandleOAuth2ConfigChanged(object sender, OAuth2Config newConfig)
        {
            // A null configuration leaves the flag as it was.
            if(newConfig != null)
            {
                BypassValidationEnabled = newConfig.BypassAccessTokenValidation;
            }
        }

        /// <summary>
        /// A null response is never bypassed, so it reaches the base validator.
        /// </summary>
        private bool ShouldBypassValidation(AccessTokenResponse response)
        {
            return BypassValidationEnabled && response != null;
        }
    }
}
