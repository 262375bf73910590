/*
 * Switches the device status bar style as the app navigates. Before each page change it takes the
 * page's registered configuration from the registry, or the default, and applies it if it differs
 * from the current one. After the change it reapplies the current configuration. Only the style is
 * pushed to the device, and the chosen configuration is remembered in CurrentConfiguration. The
 * navigation handlers are attached in the constructor and detached on Dispose.
 */
using System;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;

namespace prinevio.Sources.Services.StatusBars
{
    public class StatusBarPilotService : IStatusBarPilotService, IDisposable
    {
        private readonly IStatusBarRegistry _statusBarRegistry;
        private readonly INavigationService _navigationService;
        private bool _disposed;

        public StatusBarConfiguration DefaultConfiguration { get; }
        /// <summary>
        /// Null until the first configuration is applied; only ForceStatusBarConfiguration sets it.
        /// </summary>
        public StatusBarConfiguration CurrentConfiguration { get; private set; }

        public StatusBarPilotService(
            INavigationService navigationService,
            IStatusBarRegistry statusBarRegistry,
            StatusBarConfiguration defaultConfiguration
        )
        {
            _navigationService = navigationService;
            _statusBarRegistry = statusBarRegistry;
            DefaultConfiguration = defaultConfiguration;

            // These subscriptions keep the service reachable from the navigation service until
            // Dispose removes them.
            navigationService.PageChanging += OnPageChanging;
            navigationService.PageChanged += OnPageChanged;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns a second Dispose call into a no-op.
            if (!_disposed)
            {
                if (disposing)
                {
                    _navigationService.PageChanging -= OnPageChanging;
                    _navigationService.PageChanged -= OnPageChanged;
                }
                _disposed = true;
            }
        }

        private void OnPageChanging(NavigationChangeEventArgs pageChangedEventArgs)
        {
            StatusBarConfiguration statusBarConfiguration = DefaultConfiguration;
            if (_statusBarRegistry.IsRegistered(pageChangedEventArgs.NewPageKey))
            {
                statusBarConfiguration = _statusBarRegistry.Resolve(pageChangedEventArgs.NewPageKey);
            }

            // StatusBarConfiguration defines no equality, so this compares references: two
            // instances with equal values still count as different and get applied.
            if(statusBarConfiguration != CurrentConfiguration)
            {
                ApplyStatusBarConfiguration(statusBarConfiguration);
            }
        }

        private void OnPageChanged(NavigationChangeEventArgs pageChangedEventArgs)
        {
            // Pushes the remembered style again without the difference check used before the
            // change.
            ForceStatusBarConfiguration(CurrentConfiguration);
        }

        private void ApplyStatusBarConfiguration(StatusBarConfiguration configuration)
        {
            if (configuration != CurrentConfiguration)
            {
                ForceStatusBarConfiguration(configuration);
            }
        }

        public void ForceStatusBarConfiguration(StatusBarConfiguration configuration)
        {
            CrossDeviceService.StatusBar.SetStatusBarStyle(configuration.StatusBarStyle);
            CurrentConfiguration = configuration;
        }

        public void ForceRefreshCurrentStatusBarConfiguration()
        {
            ForceStatusBarConfiguration(CurrentConfiguration);
        }
    }
}
