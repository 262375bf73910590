/*
 * Settable configuration that notifies: replacing it with a value that object.Equals deems
 * different raises ConfigChanged synchronously, and an equal value raises nothing.
 */
using System;

namespace NormeZo.Net.OAuth2.Services.OAuth2ConfigProviders
{
    public class ModifiableOAuth2ConfigProvider : IOAuth2ConfigProvider
    {
        private OAuth2Config _config;

        public OAuth2Config Config
        {
            get => _config;
            set
            {
                if(!object.Equals(_config, value))
                {
                    _config = value;
                    ConfigChanged(this, value);
                }
            }
        }

        /// <summary>
        /// Starts with an empty handler so the setter can raise the event without a null check.
        /// </summary>
        public event EventHandler<OAuth2Config> ConfigChanged = delegate {};
    }
}
