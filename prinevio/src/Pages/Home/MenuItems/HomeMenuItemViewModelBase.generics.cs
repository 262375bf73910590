/*
 * Gives a home menu item view model a typed model that it watches for changes. The constructor
 * stores the model and subscribes to its PropertyChanged event, and Cleanup removes that handler.
 * A change to the model's pending-update flag or status calls SetNeedRefresh. The loading, open
 * and available flags are computed from the model's current state on every read, and the secondary
 * flags copy the primary ones.
 */
using SeldeTo.Core.Model;
using prinevio.Sources.Model;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using System.ComponentModel;
using NormeZo.Dialogs;

namespace prinevio.Sources.Pages.Home.MenuItems
{
    public abstract class HomeMenuItemViewModelBase<TModel> : HomeMenuItemViewModelBase where TModel : IUpdatableModel<ModelStatus>
    {
        protected TModel Model { get; }

        protected HomeMenuItemViewModelBase(ISessionManager session, 
                                            ILoginNavigationService navigationService, 
                                            TModel model,
                                            IDialogManager dialogManager,
                                            IHomePageTracker tracker) : base(session, navigationService, dialogManager, tracker)
        {
            Model = model;

            Model.PropertyChanged += ModelPropertyChanged;
        }

        public override void Cleanup()
        {
            base.Cleanup();

            // Removing the handler drops the model's reference to this view model; if it stayed,
            // the model would keep this instance alive and keep triggering refreshes.
            Model.PropertyChanged -= ModelPropertyChanged;
        }

        protected virtual void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Model.IsUpdatePending) || e.PropertyName == nameof(Model.Status))
            {
                SetNeedRefresh();
            }
        }

        public override bool IsLoading => Model.IsUpdatePending || !Model.IsInitialized() || IsUserPendingRefresh;
        /// <summary>
        /// The service counts as open when the model is not disabled, and also when it is disabled
        /// but still reports itself available.
        /// </summary>
        public override bool IsServiceOpen => !Model.IsDisabled() || Model.IsAvailable();
        public override bool IsServiceAvailable => !Model.IsUnavailableBecauseConfig() && !Model.IsUnavailable();

        public override bool IsSecondaryServiceOpen => IsServiceOpen;
        public override bool IsSecondaryServiceAvailable => IsServiceAvailable;
        public override bool IsSecondaryServiceLoading => Model.IsUpdatePending || !Model.IsInitialized() || IsUserPendingRefresh;
    }
}
