/*
 * Drives the attestations home menu item from the app configuration. It listens to configuration
 * events and flags a refresh when the attestations switch, the pending-update flag or the config
 * status changes. The open, available and loading states are read from the configuration manager
 * on each access. The command records a tracker event and then opens the attestations list.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.MenuItems.Attestations
{
    public class HomeAttestationsMenuItemViewModel : HomeMenuItemViewModelBase
    {
        private readonly IAppConfigurationManager _configurationManager;

        public HomeAttestationsMenuItemViewModel(IAppConfigurationManager configurationManager, ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IHomePageTracker tracker)
            : base(session,navigationService, dialogManager, tracker)
        {
            _configurationManager = configurationManager;

            // The same handler serves both events, so a watched property named by either one
            // triggers a refresh.
            _configurationManager.ConfigurationChanged += HandleOnConfigurationChanged;
            _configurationManager.PropertyChanged += HandleOnConfigurationChanged;
            _configurationManager.ConfigStatusChanged += HandleOnConfigConfigStatusChanged;
        }

        /// <summary>
        /// Any status change refreshes the item, whatever the new status is.
        /// </summary>
        private void HandleOnConfigConfigStatusChanged(object sender, EventArgs args)
        {
            SetNeedRefresh();
        }

        public void HandleOnConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Other property names are ignored, so unrelated configuration changes cause no
                // refresh.
                case nameof(IAppConfiguration.IsAttestationsOpen):
                case nameof(IAppConfigurationManager.IsUpdatePending):
                    SetNeedRefresh();
                    break;
            }
        }

        public override bool IsServiceOpen => _configurationManager.IsAttestationsOpen;

        public override bool IsServiceAvailable => _configurationManager.IsConfigurationAvailable();

        /// <summary>
        /// Loading while the configuration update runs or while a user-requested refresh is still
        /// pending.
        /// </summary>
        public override bool IsLoading => _configurationManager.IsUpdatePending || IsUserPendingRefresh;

        /// <summary>
        /// Created on first read and cached in the field below, so bindings get the same instance
        /// each time.
        /// </summary>
        public override ICommand Command => _goToAttestationCommand ?? (_goToAttestationCommand = new ExclusiveCommand(async () =>
        {
            // Taps during session restoration do nothing: no tracking and no navigation.
            if (!Session.IsRestoringSession())
            {
                BaseTracker.AttestationItemClicked(ParentViewModel);
                await NavigationService.NavigateTo("AttestationsListPage", true);
            }
        }));

        private ExclusiveCommand _goToAttestationCommand;

        public override IFeature PrimaryFeature => Features.ATTESTATION;

        /// <summary>
        /// Null means the item has no secondary feature.
        /// </summary>
        public override IFeature SecondaryFeature => null;
    }
}
