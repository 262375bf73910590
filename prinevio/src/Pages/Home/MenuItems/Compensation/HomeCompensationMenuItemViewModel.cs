/*
 * Computes the compensation home menu item's state from two models, compensation and allocation
 * request, plus the app configuration, which controls the payments secondary action. Change events
 * from all three mark the item for refresh, and Cleanup detaches the same handlers. The primary
 * service counts as open, available or loading when either model is. A status grid combines both
 * displayed statuses and the end-of-rights consent into one MenuItemStatus. The primary command
 * opens the compensation page, or the payments page for users flagged IsFromMayotte; the secondary
 * command always opens the payments page.
 */
using System;
using System.Windows.Input;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public class HomeCompensationMenuItemViewModel : HomeMenuItemViewModelBase
    {
        /// <summary>
        /// Each command is created on the first read of its property and reused afterwards.
        /// </summary>
        private ExclusiveCommand _goToCompensationPageCommand;
        private ExclusiveCommand _goToCompensationPaymentsPageCommand;

        public IAppConfigurationManager ConfigurationManager { get; }

        public ICompensation CompensationModel { get; }

        public IPaymentsAndDebtsModel PaymentsAndDebtsModel { get; }
        
        public IAllocationRequest AllocationRequestModel { get; }

        public HomeCompensationMenuItemViewModel(ISessionManager session, ILoginNavigationService navigationService, ICompensation compensation, IAllocationRequest allocationRequest, IDialogManager dialogManager, IPaymentsAndDebtsModel paymentsAndDebts, IHomePageTracker tracker, IAppConfigurationManager configurationManager)
            : base(session, navigationService, dialogManager, tracker)
        {
            CompensationModel = compensation;
            AllocationRequestModel = allocationRequest;
            PaymentsAndDebtsModel = paymentsAndDebts;
            ConfigurationManager = configurationManager;

            // Every subscription made here is undone in Cleanup; a new one must be removed there
            // too, or the event sources keep holding a reference to this view model.
            CompensationModel.PropertyChanged += OnCompensationModelPropertyChanged;
            AllocationRequestModel.PropertyChanged += HandleOnAllocationRequestModelPropertyChanged;
            ConfigurationManager.ConfigurationChanged += OnConfigurationChanged;
            ConfigurationManager.PropertyChanged += OnConfigurationChanged;
            ConfigurationManager.ConfigStatusChanged += OnConfigConfigStatusChanged;
        }

        /// <summary>
        /// Base cleanup runs first, then the handlers are detached in the order they were attached.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            CompensationModel.PropertyChanged -= OnCompensationModelPropertyChanged;
            AllocationRequestModel.PropertyChanged -= HandleOnAllocationRequestModelPropertyChanged;
            ConfigurationManager.ConfigurationChanged -= OnConfigurationChanged;
            ConfigurationManager.PropertyChanged -= OnConfigurationChanged;
            ConfigurationManager.ConfigStatusChanged -= OnConfigConfigStatusChanged;
        }

        /// <summary>
        /// Only the pending flag and the status refresh the item; other compensation property
        /// changes are ignored.
        /// </summary>
        private void OnCompensationModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ICompensation.IsUpdatePending):
                case nameof(ICompensation.Status):
                    SetNeedRefresh();
                    break;

            }
        }
            
        private void HandleOnAllocationRequestModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IAllocationRequest.IsUpdatePending):
                case nameof(IAllocationRequest.Status):
                    SetNeedRefresh();
                    break;
                // A change to this property refreshes the item only once request data exists;
                // while Data is null it is ignored.
                case "EndOfRightsShowbizWorkerData" when AllocationRequestModel.Data != null:
                    SetNeedRefresh();
                    break;
            }
        }

        /// <summary>
        /// Any configuration status change refreshes the item.
        /// </summary>
        private void OnConfigConfigStatusChanged(object sender, EventArgs args)
        {
            SetNeedRefresh();
        }

        /// <summary>
        /// Payments opening and the config update flag drive the secondary action, so both refresh
        /// the item.
        /// </summary>
        private void OnConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IAppConfiguration.IsPaymentsAndDebtsOpen):
                case nameof(IAppConfigurationManager.IsUpdatePending):
                    SetNeedRefresh();
                    break;
            }
        }

        /// <summary>
        /// Loading if either model is loading; for example, a loaded compensation with an
        /// uninitialized allocation request still shows loading.
        /// </summary>
        public override bool IsLoading => IsCompensationLoading || IsAllocationRequestLoading;

        /// <summary>
        /// Also true before the model has been initialized, not only during an update.
        /// </summary>
        public bool IsCompensationLoading => CompensationModel.IsUpdatePending || !CompensationModel.IsInitialized() || IsUserPendingRefresh;

        public bool IsAllocationRequestLoading => AllocationRequestModel.IsUpdatePending || !AllocationRequestModel.IsInitialized() || IsUserPendingRefresh;

        public override bool IsServiceOpen => IsCompensationServiceOpen || IsAllocationRequestServiceOpen;

        /// <summary>
        /// Closed only when the model is disabled and not available; a disabled model that is still
        /// available counts as open.
        /// </summary>
        public bool IsCompensationServiceOpen => !CompensationModel.IsDisabled() || CompensationModel.IsAvailable();

        public bool IsAllocationRequestServiceOpen => !AllocationRequestModel.IsDisabled() || AllocationRequestModel.IsAvailable();

        /// <summary>
        /// Available when at least one model is neither unavailable because of configuration nor
        /// unavailable for another reason.
        /// </summary>
        public override bool IsServiceAvailable => IsCompensationServiceAvailable || IsAllocationRequestServiceAvailable;

        public bool IsCompensationServiceAvailable => !CompensationModel.IsUnavailableBecauseConfig() && !CompensationModel.IsUnavailable();

        public bool IsAllocationRequestServiceAvailable => !AllocationRequestModel.IsUnavailableBecauseConfig() && !AllocationRequestModel.IsUnavailable();

        public override bool IsSecondaryServiceOpen => ConfigurationManager.IsPaymentsAndDebtsOpen;

        public override bool IsSecondaryServiceAvailable => ConfigurationManager.IsConfigurationAvailable();

        /// <summary>
        /// Includes IsLoading, so the payments action shows loading whenever the primary item does.
        /// </summary>
        public override bool IsSecondaryServiceLoading => ConfigurationManager.IsUpdatePending || IsUserPendingRefresh || IsLoading;

        /// <summary>
        /// Null when there is no session or no current user.
        /// </summary>
        public virtual IPeUser User => Session?.CurrentUser;

        public override ICommand Command => _goToCompensationPageCommand ?? (_goToCompensationPageCommand = new ExclusiveCommand(async () =>
        {
            if (!Session.IsRestoringSession())
            {
                BaseTracker.CompensationItemClicked(ParentViewModel);
                // These users skip the compensation page and land on the same payments page as the
                // secondary action.
                if(IsUserFromMayotte)
                {
                    await NavigationService.NavigateTo("CompensationPaymentsPage", true);
                }
                else
                {
                    await NavigationService.NavigateTo("CompensationPage", true);
                }
            }
        }));

        private bool IsUserFromMayotte
        {
            get
            {
                // Returns false when the session is invalid or user info is missing, which sends
                // the user to the compensation page.
                if (Session.IsSessionValid() && User?.UserInfo != null)
                {
                    return User.UserInfo.IsFromMayotte();
                }
                return false;
            }
        }

        public override ICommand SecondaryActionCommand => _goToCompensationPaymentsPageCommand ?? (_goToCompensationPaymentsPageCommand = new ExclusiveCommand(async () =>
        {
            if (!Session.IsRestoringSession())
            {
                BaseTracker.PaymentsItemClicked(ParentViewModel);
                await NavigationService.NavigateTo("CompensationPaymentsPage", true);
            }
        }));


        /// <summary>
        /// Recomputed through the grid from the three values below on every read, with nothing
        /// cached, so each read repeats the lookup.
        /// </summary>
        public CompensationMenuItemStatus MenuItemStatus => CompensationMenuItemStatusGrid.GetStatus(AllocationRequestStatus,CompensationStatus, HasEndOfRightConsent);
        /// <summary>
        /// Each grid input is built from the availability, open state and data of one model only.
        /// </summary>
        public AllocationRequestStatus AllocationRequestStatus => CompensationMenuItemStatusGrid.GetDisplayedAllocationRequestStatus(IsAllocationRequestServiceAvailable,IsAllocationRequestServiceOpen,AllocationRequestData);
        public CompensationStatus CompensationStatus => CompensationMenuItemStatusGrid.GetDisplayedCompensationStatus(IsCompensationServiceAvailable,IsCompensationServiceOpen,CompensationData);
        public bool HasEndOfRightConsent => CompensationMenuItemStatusGrid.GetHasEndOfRightConsent(IsAllocationRequestServiceAvailable,IsAllocationRequestServiceOpen,AllocationRequestData);

        /// <summary>
        /// Null until the model holds full data, so the grid and the text providers can receive
        /// null here.
        /// </summary>
        public CompensationData CompensationData => CompensationModel.HasFullData() ? CompensationModel.Data : null;

        public AllocationRequestData AllocationRequestData => AllocationRequestModel.HasFullData() ? AllocationRequestModel.Data : null;

        public override IFeature PrimaryFeature => Features.COMPENSATION;

        /// <summary>
        /// Both features are compensation, so the payments action is tied to the same feature as
        /// the primary item.
        /// </summary>
        public override IFeature SecondaryFeature => Features.COMPENSATION;
    }
}
