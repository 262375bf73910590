/*
 * Holds the current OAuth2Config and raises ConfigChanged with an OAuth2Config argument.
 */
using System;

namespace NormeZo.Net.OAuth2
{
    public interface IOAuth2ConfigProvider
    {
        event EventHandler<OAuth2Config> ConfigChanged;

        OAuth2Config Config { get; }
    }
}
