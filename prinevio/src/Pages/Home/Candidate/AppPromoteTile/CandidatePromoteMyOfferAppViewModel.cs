/*
 * Drives a home tile that promotes an external offers app. UpdateAll checks whether the app with a
 * fixed package id can be opened and picks one of two sets of title, text, button label and button
 * URL. The command logs the click through the tracker, then hands that package id and the store
 * URL to ExternalAppUtils. A configuration change to IsSuggestionsOpen marks the tile for refresh.
 */
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Utils;
using System;
using System.ComponentModel;
using System.Windows.Input;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.Candidate.AppPromoteTile
{
    public class CandidatePromoteMyOfferAppViewModel : HomeAppMenuItemBaseViewModel
    {
        private readonly IHomePageTracker _tracker;

        public CandidatePromoteMyOfferAppViewModel(
          ISessionManager session,
          ILoginNavigationService navigationService,
          IDialogManager dialogManager,
          IHomePageTracker tracker,
          IDeviceService deviceService,
          IAppConfiguration appConfiguration,
          IBareApplicationLifeCycle applicationLifeCycle
        ) : base(session, navigationService, dialogManager, tracker, deviceService, appConfiguration, applicationLifeCycle)
        {
            _tracker = tracker;
            // The handler stays attached until Cleanup removes it.
            AppConfiguration.ConfigurationChanged += new PropertyChangedEventHandler(HandleConfigurationChanged);
        }
        public void HandleConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other configuration properties are ignored, so only this one triggers a refresh.
            if (e.PropertyName == "IsSuggestionsOpen")
            {
                SetNeedRefresh();
            }
        }

        public override void Cleanup()
        {
            AppConfiguration.ConfigurationChanged -= HandleConfigurationChanged;

            base.Cleanup();
        }

        public override ICommand Command
        {
            // The command is built on first read and cached in ActionCommand, so later reads
            // return the same instance.
            get => ActionCommand ?? (ActionCommand = new ExclusiveCommand(new Action(() =>
            {
                _tracker.AppMyOffersItemClicked(ParentViewModel);

                ExternalAppUtils.OpenApplicationOrStore(DeviceService, "com.seldeto.pemobile", AppConfiguration.AppMesOffresStoreUrl);
            }), "default"));
        }

        public override void UpdateAll()
        {
            // This result chooses the branch below and is also kept in CanOpenApp.
            CanOpenApp = CanOpenApplication("com.seldeto.pemobile");


            // When the app can be opened, the button points to the suggestions URL; otherwise it
            // points to the store URL.
            if (CanOpenApp)
            {
                Title = AppResources.HomeAppMyOffersUserNotEligibleDacAlreadyOwnTitle;
                InformationsText = AppResources.HomeAppMyOffersUserNotEligibleDacAlreadyOwnLabel;
                ButtonLabel = AppResources.HomeAppMyOffersUserNotEligibleDacAlreadyOwnButtonLabel;
                ButtonUrl = AppConfiguration.AppMesOffresSuggestionsUrl;

            }
            else
            {
                Title = AppResources.HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnTitle;
                InformationsText = AppResources.HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnLabel;
                ButtonLabel = AppResources.HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnButtonLabel;
                ButtonUrl = AppConfiguration.AppMesOffresStoreUrl;
            }


            // The icon and green styles are set the same way in both branches.
            Icon = "home_app_my_offers";
            ButtonLabelStyle = StylesConstants.APP_MY_OFFERS_GREEN_LABEL;
            ButtonLabelContainerStyle = StylesConstants.APP_MY_OFFERS_GREEN_BORDERED_CONTENT_VIEW;
        }
    }
}
