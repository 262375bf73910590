/*
 * Backs a status-update legal-information page variant: it reuses the base view model for session,
 * navigation, dialogs and declaration data, overrides the title with a localized string, and
 * exposes a command that records a tracker event before opening a configured website URL.
 */
using System;
using Xamarin.Forms;
using prinevio.Sources.Constants;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.User;
using NormeZo.Dialogs;
using SeldeTo.Core.Commands;
using GalaSoft.MvvmLight;
using prinevio.Sources.Res;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Configuration;
using SeldeTo.Rating;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Pages.StatusUpdate.LegalInformation.WithoutEvents
{
    public class StatusUpdateLegalInformationWithoutEventsViewModel : StatusUpdateLegalInformationViewModel
    {
        private ExclusiveRelayCommand _webSiteCommand;
        /// <summary>
        /// Page-specific tracker, kept separately because the base constructor only receives the
        /// base and legal-information trackers.
        /// </summary>
        private StatusUpdateLegalInformationWithoutEventsPageTracker _tracker;

		public StatusUpdateLegalInformationWithoutEventsViewModel(ISessionManager session, ILoginNavigationService navigationService, IModalActionsManager modalActionsManager, IDialogManager dialogManager, IUserStatusDeclarationModel userStatusDeclarationManager, IAppConfiguration appConfiguration, StatusUpdateLegalInformationWithoutEventsPageTracker tracker, StatusUpdateBasePageTracker baseTracker, StatusUpdateLegalInformationPageTracker legalInfoBasetracker) : base(session, navigationService, modalActionsManager, dialogManager, userStatusDeclarationManager, appConfiguration, baseTracker, legalInfoBasetracker)
        {
			_tracker = tracker;
        }

		public override void Cleanup()
        {
            base.Cleanup();
        }

		public override string Title
		{
			get
			{
				return AppResources.StatusUpdateWithoutEventsInformationsTitle;
			}
		}

        public ExclusiveRelayCommand WebSiteCommand
        {
            get
            {
                // Created lazily on first read and cached in the field, so every binding to this
                // property gets the same command instance.
                return _webSiteCommand ?? (_webSiteCommand = new ExclusiveRelayCommand(() =>
                {
                    // Tracking runs before the URL opens, so the click is recorded even if
                    // building or opening the URI throws.
                    _tracker.WebsiteButtonClicked(this);
					Device.OpenUri(new Uri(EnvironmentConstants.WEB_SITE_STATUS_UPDATE_SELDETO));
                }, null, null)
);
            }
        }
    }
}
