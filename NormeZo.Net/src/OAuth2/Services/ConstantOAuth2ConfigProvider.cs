/*
 * Serves one OAuth2Config fixed at construction; the setter is private and nothing here changes
 * it, so OAuth2Service and the validator see a single configuration.
 */
using System;
using NormeZo.Net.OAuth2;

namespace NormeZo.Net.OAuth2.Services
{
    public class ConstantOAuth2ConfigProvider : IOAuth2ConfigProvider
    {
        public ConstantOAuth2ConfigProvider(OAuth2Config config)
        {
            Config = config;
        }

        public OAuth2Config Config { get; private set; }

        public event EventHandler<OAuth2Config> ConfigChanged;
    }
}
