using System;
using System.ComponentModel;
using System.Windows.Input;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.MenuItems.Mail
{
    /// <summary>
    /// The letters tile. Its state comes from the mail model; the unread count is shown only when
    /// the configuration opens it.
    /// </summary>
    public class HomeMailMenuItemViewModel : HomeMenuItemViewModelBase<IMailModel>
    {
        private readonly IAppConfigurationManager _configurationManager;
        private ExclusiveCommand _goToMailCommand;

        public HomeMailMenuItemViewModel(IAppConfigurationManager configurationManager, ISessionManager session, ILoginNavigationService navigationService,
                                         IDialogManager dialogManager, IMailModel mailModel, IHomePageTracker tracker)
            : base(session, navigationService, mailModel, dialogManager, tracker)
        {
            _configurationManager = configurationManager;

            _configurationManager.ConfigurationChanged += HandleOnConfigurationChanged;
            _configurationManager.PropertyChanged += HandleOnConfigurationChanged;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            _configurationManager.ConfigurationChanged -= HandleOnConfigurationChanged;
            _configurationManager.PropertyChanged -= HandleOnConfigurationChanged;
        }

        private void HandleOnConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IAppConfiguration.IsUnreadMailCountOpen))
            {
                SetNeedRefresh();
            }
        }

        /// <summary>
        /// A new unread count only needs a refresh; everything else goes to the base filter.
        /// </summary>
        protected override void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Model.UnreadMailCount))
            {
                SetNeedRefresh();
            }
            else
            {
                base.ModelPropertyChanged(sender, e);
            }
        }

        public override void SetNeedRefresh()
        {
            RaisePropertyChanged(() => NotReadMailCount);
            base.SetNeedRefresh();
        }

        /// <summary>
        /// The count can be trusted only when the configuration opens it and the model has one.
        /// </summary>
        public bool UnreadMailCountAvailable => _configurationManager.IsUnreadMailCountOpen && Model.UnreadMailCount != null;

        public int NotReadMailCount => Model.UnreadMailCount?.NotRead ?? 0;

        public bool HasUnreadMail => IsLoggedIn && UnreadMailCountAvailable && NotReadMailCount > 0;

        public override ICommand Command => _goToMailCommand ?? (_goToMailCommand = new ExclusiveCommand(async () =>
        {
            // Taps during session restore are ignored, so the tap is not tracked and there is no
            // navigation.
            if (Session.IsRestoringSession())
                return;

            BaseTracker.MailItemClicked(ParentViewModel);
            await NavigationService.NavigateTo("MailPage");
        }));

        public override IFeature PrimaryFeature => Features.MAIL;

        /// <summary>
        /// No secondary feature, because this tile has no secondary action.
        /// </summary>
        public override IFeature SecondaryFeature => null;
    }
}
