/*
 * Answers the connection-configuration contract with a fixed value: IsConnectionEnabled always
 * returns true, whatever else happens in the app.
 */
using System;
using System.ComponentModel;
using SeldeTo.Connect.Configuration;

namespace prinevio.Sources.Services.LoginValteren
{
    public class ConnectionConfigurationService : IConnectionConfigurationService
    {
        public event PropertyChangedEventHandler ConfigurationChanged;
        public event Action IsConnectionEnabledChanged;
        public bool IsConnectionEnabled => true;
    }
}
