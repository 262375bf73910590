/*
 * View model behind the home menu's agent item. Its open, available and loading states are read
 * live from the configuration manager. It asks for a refresh when configuration events report a
 * change to the adviser-open or update-pending values, or when the configuration status changes.
 * Tapping the item tracks the click and navigates to the agent page, unless a session is being
 * restored.
 */
using System.ComponentModel;
using System.Windows.Input;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Pages.Home.MenuItems.Agent
{
    public class HomeAgentMenuItemViewModel : HomeMenuItemViewModelBase
    {
        private readonly IAppConfigurationManager _configurationManager;
        private ExclusiveCommand _goToAgentCommand;

        #region Overrides
        public override bool IsServiceOpen => _configurationManager.IsAdviserOpen;
        public override bool IsServiceAvailable => _configurationManager.IsConfigurationAvailable();
        /// <summary>
        /// Loading lasts while a configuration update is pending or the user refresh is still
        /// pending.
        /// </summary>
        public override bool IsLoading => _configurationManager.IsUpdatePending || IsUserPendingRefresh;

        /// <summary>
        /// Created on first read and reused afterwards. While the session is restoring, a tap does
        /// nothing, not even tracking.
        /// </summary>
        public override ICommand Command =>
            _goToAgentCommand ?? (
                    _goToAgentCommand = new ExclusiveCommand(
                        async () =>
                        {
                            if (!Session.IsRestoringSession())
                            {
                                BaseTracker.AgentItemClicked(ParentViewModel);
                                await NavigationService.NavigateTo("AgentPage");
                            }
                        }));


        #endregion

        public HomeAgentMenuItemViewModel(IAppConfigurationManager configurationManager, ISessionManager session, ILoginNavigationService navigationService, 
                                          IDialogManager dialogManager, IHomePageTracker tracker) : base(session, navigationService, dialogManager, tracker)
        {
            _configurationManager = configurationManager;
            _configurationManager.ConfigurationChanged += HandleOnConfigurationChanged;
            // The configuration event and the property change event both feed the same
            // name-filtered handler.
            _configurationManager.PropertyChanged += HandleOnConfigurationChanged;
            _configurationManager.ConfigStatusChanged += HandleOnConfigConfigStatusChanged;
        }
        void HandleOnConfigConfigStatusChanged(object sender, System.EventArgs args)
        {
            SetNeedRefresh();
        }
        public void HandleOnConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names other than the two below are ignored, so other configuration changes do not
            // refresh the item.
            switch (e.PropertyName)
            {
                case nameof(_configurationManager.IsAdviserOpen):
                case nameof(_configurationManager.IsUpdatePending):
                    SetNeedRefresh();
                    break;
            }
        }
        
       #region Vm Configuration
        public override IFeature PrimaryFeature => Features.AGENT;
        public override IFeature SecondaryFeature => default;
        #endregion
    }
}
