using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Utils.Accessibility;
using System;
using System.ComponentModel;
using System.Windows.Input;
using NormeZo.DI;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.MenuItems
{
    /// <summary>
    /// Base for home-screen tiles. Defaults describe a tile that is open, available and not
    /// loading, with no command and no secondary action, and subclasses override what they use.
    /// </summary>
    public abstract class HomeMenuItemViewModelBase : PeViewModelBase, IHomeMenuItemViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// A single property-changed key that tells listeners to re-read everything, instead of
        /// raising each property by name.
        /// </summary>
        public const string ALL_CHANGED_KEY = "allChangedKey";

        private ExclusiveCommand _serviceDisabledCommand;
        private ExclusiveCommand _serviceUnavailableCommand;
        private ExclusiveCommand _featureDisabledCommand;

        public abstract IFeature PrimaryFeature { get; }
        public abstract IFeature SecondaryFeature { get; }

        protected IDialogManager DialogManager { get; } 
        public IHomePageTracker BaseTracker { get; }

        protected HomeMenuItemViewModelBase(ISessionManager session,
                                            ILoginNavigationService navigationService,
                                            IDialogManager dialogManager,
                                            IHomePageTracker tracker) : base(session, navigationService)
        {
            DialogManager = dialogManager;
            BaseTracker = tracker;
        }

        /// <summary>
        /// The dialog commands are created lazily and cached, so bindings always get the same
        /// ExclusiveCommand instance.
        /// </summary>
        public ICommand ServiceDisabledCommand => _serviceDisabledCommand ?? (_serviceDisabledCommand = new ExclusiveCommand(async () => {
            await DialogManager.ShowMessageAsync(
                message: Sources.Res.AppResources.HomeServiceDisabledPopupMessage,                             
                title: Sources.Res.AppResources.HomeServiceDisabledPopupTitle, 
                okButtonText: Sources.Res.AppResources.HomeServiceDisabledPopupButton);
        }));

        public ICommand ServiceUnavailableCommand => _serviceUnavailableCommand ?? (_serviceUnavailableCommand = new ExclusiveCommand(async () => {
            await DialogManager.ShowMessageAsync(
                message: Sources.Res.AppResources.HomeServiceUnavailablePopupMessage,                             
                title: Sources.Res.AppResources.HomeServiceUnavailablePopupTitle, 
                okButtonText: Sources.Res.AppResources.HomeServiceUnavailablePopupButton);
        }));

        /// <summary>
        /// Notifies the analytics hook before opening the modal page. The base hook does nothing.
        /// </summary>
        public ICommand FeatureDisabledCommand => _featureDisabledCommand ?? (_featureDisabledCommand = new ExclusiveCommand(async () => {
            SendNotManagedItemForUserClicked();

            await NavigationService.NavigateToModal(pageKey: "RemovedUsersPage");
        }));

        /// <summary>
        /// Login, session expiry and pending-refresh changes all alter the open, available and
        /// loading state, so each one forces a full refresh.
        /// </summary>
        protected override void UpdateScreenAfterLoginChanged()
        {
            base.UpdateScreenAfterLoginChanged();

            SetNeedRefresh();
        }

        protected override void UpdateScreenAfterSessionExpired()
        {
            base.UpdateScreenAfterSessionExpired();

            SetNeedRefresh();
        }

        protected override void UpdateScreenAfterIsPendingRefreshChanged()
        {
            base.UpdateScreenAfterIsPendingRefreshChanged();

            SetNeedRefresh();
        }

        public virtual void SetNeedRefresh() => RaisePropertyChanged(ALL_CHANGED_KEY);

        public virtual void SendNotManagedItemForUserClicked()
        {
        }

        /// <summary>
        /// This is resolved from the container on every read, not stored. It is used as the
        /// analytics context for tracked clicks.
        /// </summary>
        public HomeViewModel ParentViewModel => DependencyResolver.Current.Resolve<HomeViewModel>();

        public virtual bool IsServiceOpen => true;
        public virtual bool IsServiceAvailable => true;
        public virtual bool IsLoading => false;
        public virtual ICommand Command => null;
        /// <summary>
        /// A missing feature counts as disabled, and otherwise the session decides.
        /// </summary>
        public bool IsPrimaryFeatureEnabled => PrimaryFeature != null && PrimaryFeature.IsAllowedFeature(Session);

        public virtual bool IsSecondaryServiceOpen => false;
        public virtual bool IsSecondaryServiceAvailable => false;
        public virtual bool IsSecondaryServiceLoading => false;
        public virtual ICommand SecondaryActionCommand => null;
        public bool IsSecondaryFeatureEnabled => SecondaryFeature != null && SecondaryFeature.IsAllowedFeature(Session);
    }
}
