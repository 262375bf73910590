/*
 * Keeps the change-of-situation tile in step with the configuration manager: open, available and
 * loading are read from it on each get, and three of its events mark the tile for refresh. A tap
 * is tracked and then navigates to the status change list page.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusChange
{
    /// <summary>
    /// Change-of-situation tile state. Open, available and loading are all derived from the
    /// configuration manager.
    /// </summary>
    public class HomeStatusChangeMenuItemViewModel : HomeMenuItemViewModelBase
    {
        private readonly IAppConfigurationManager _configurationManager;
        private ExclusiveCommand _goToStatusChangeCommand;

        public HomeStatusChangeMenuItemViewModel(IAppConfigurationManager configurationManager, ISessionManager session, ILoginNavigationService navigationService,
                                                 IDialogManager dialogManager, IHomePageTracker tracker) : base(session, navigationService, dialogManager, tracker)
        {
            _configurationManager = configurationManager;

            // ConfigurationChanged and PropertyChanged share one handler, which filters on the
            // property name.
            _configurationManager.ConfigurationChanged += HandleOnConfigurationChanged;
            _configurationManager.PropertyChanged += HandleOnConfigurationChanged;
            // A change of config status refreshes the tile with no filtering.
            _configurationManager.ConfigStatusChanged += HandleOnConfigConfigStatusChanged;
        }

        private void HandleOnConfigConfigStatusChanged(object sender, EventArgs args)
        {
            SetNeedRefresh();
        }

        /// <summary>
        /// Only the change-of-situation flag and the config pending state trigger a refresh.
        /// </summary>
        public void HandleOnConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property names are ignored, so an unrelated configuration flag changing leaves
            // the tile as it is.
            switch (e.PropertyName)
            {
                case nameof(IAppConfiguration.IsStatusChangeOpen):
                case nameof(IAppConfigurationManager.IsUpdatePending):
                    SetNeedRefresh();
                    break;
            }
        }

        public override bool IsServiceOpen => _configurationManager.IsStatusChangeOpen;

        public override bool IsServiceAvailable => _configurationManager.IsConfigurationAvailable();

        /// <summary>
        /// Loading while either is pending: an update pending with no user refresh pending still
        /// shows the tile as loading.
        /// </summary>
        public override bool IsLoading => _configurationManager.IsUpdatePending || IsUserPendingRefresh;

        /// <summary>
        /// The command is built on the first get and kept in the field, so every later get returns
        /// the same instance.
        /// </summary>
        public override ICommand Command => _goToStatusChangeCommand ?? (_goToStatusChangeCommand = new ExclusiveCommand(async () =>
        {
            // Taps during session restore do nothing, not even tracking.
            if (!Session.IsRestoringSession())
            {
                // Tracking runs before navigation, with the parent view model as context.
                BaseTracker.StatusChangeItemClicked(ParentViewModel);
                await NavigationService.NavigateTo("StatusChangeListPage");
            }
        }));

        public override IFeature PrimaryFeature => Features.STATUS_CHANGE;

        /// <summary>
        /// This tile has no secondary feature.
        /// </summary>
        public override IFeature SecondaryFeature => null;
    }
}
