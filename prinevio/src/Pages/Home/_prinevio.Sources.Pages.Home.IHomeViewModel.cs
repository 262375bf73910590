/*
 * Contract for the home page view model: whether the user is logged in, the current HomeCategory,
 * and one context per menu item, from status update to the app offers and events items.
 * HomeCategoryChanged is the only event declared. Every menu item context is typed as a concrete
 * view model class, not an interface.
 */
using System;
using prinevio.Sources.Pages.Home.MenuItems.Agency;
using prinevio.Sources.Pages.Home.MenuItems.Agent;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels;
using prinevio.Sources.Pages.Home.MenuItems.Attestations;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Pages.Home.MenuItems.Mail;
using prinevio.Sources.Pages.Home.MenuItems.StatusChange;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate;
using prinevio.Sources.Pages.Home.MenuItems.Upload;

namespace prinevio.Sources.Pages.Home
{
    public interface IHomeViewModel
    {
        event EventHandler HomeCategoryChanged;

        bool IsLoggedIn { get; }

        HomeCategory HomeCategory { get; }

        HomeStatusUpdateMenuItemViewModel StatusUpdateContext { get; }

        HomeCompensationMenuItemViewModel CompensationContext { get; }

        HomeUploadMenuItemViewModel UploadContext { get; }

        HomeAgentMenuItemViewModel AgentContext { get; }

        HomeMailMenuItemViewModel MailContext { get; }

        HomeStatusChangeMenuItemViewModel StatusChangeContext { get; }

        HomeAttestationsMenuItemViewModel AttestationsContext { get; }

        HomeAgencyMenuItemViewModel AgencyContext { get; }

        HomeAppMenuItemMyOffersViewModel AppMyOffersContext { get; }

        HomeAppMenuItemEventsViewModel AppEventsContext { get; }
    }
}
