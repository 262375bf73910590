/*
 * Common base for view models of home menu items that promote an external app. Each refresh,
 * whether from Init, an app resume or a subclass, first calls UpdateAll so the subclass recomputes
 * its texts, styles and open state, then runs the base refresh. Device checks for openable apps
 * and URLs are run on the main thread. The resume subscription made in the constructor is removed
 * in Cleanup.
 */
using System;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels
{
    public abstract class HomeAppMenuItemBaseViewModel : HomeMenuItemViewModelBase
    {
        public IDeviceService DeviceService { get; }
        public IAppConfiguration AppConfiguration { get; }
        public IBareApplicationLifeCycle ApplicationLifeCycle { get; }
        public virtual bool CanOpenApp { get; set; }
        public string Icon { get; set; }
        public string Title { get; set; }
        public string InformationsText { get; set; }
        public string ButtonLabel { get; set; }
        public string ButtonUrl { get; set; }
        public Style ButtonLabelStyle { get; set; }
        public Style ButtonLabelContainerStyle { get; set; }
        public ExclusiveCommand ActionCommand { get; set; }

        #region Vm Configuration
        public override IFeature PrimaryFeature => Features.APP;
        public override IFeature SecondaryFeature => default;
        #endregion

        #region Constructor
        protected HomeAppMenuItemBaseViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IHomePageTracker tracker, IDeviceService deviceService, IAppConfiguration appConfiguration, IBareApplicationLifeCycle applicationLifeCycle) :
            base(session, navigationService, dialogManager, tracker)
        {
            DeviceService = deviceService;
            AppConfiguration = appConfiguration;
            ApplicationLifeCycle = applicationLifeCycle;

            // Resuming the app triggers a refresh, so subclasses re-check what the device can
            // open.
            ApplicationLifeCycle.OnAppResume += HandleOnAppResume;
        }
        #endregion

        public void Init()
        {
            SetNeedRefresh();
        }
        public override void Cleanup()
        {
            ApplicationLifeCycle.OnAppResume -= HandleOnAppResume;
            base.Cleanup();
        }
        public override void SetNeedRefresh()
        {
            // UpdateAll runs first, so the base refresh already sees the values it has just set.
            UpdateAll();
            base.SetNeedRefresh();
        }

        protected bool CanOpenApplication(string applicationName)
        {
            var canOpenApplication = false;
            // The device query runs on the main thread. Its result is copied out through a
            // captured local that starts as false.
            DeviceProxy.EnsureInvokeOnMainThread(() =>
            {
                canOpenApplication = DeviceService.CanOpenApplication(applicationName);
            });
            return canOpenApplication;
        }

        protected bool CanOpenUrl(string url)
        {
            var canOpenUrl = false;
            DeviceProxy.EnsureInvokeOnMainThread(() =>
            {
                canOpenUrl = DeviceService.CanOpenUrl(url);
            });
            return canOpenUrl;
        }

        /// <summary>
        /// Empty by default; subclasses override it to set their display state.
        /// </summary>
        public virtual void UpdateAll()
        {
        }
        private void HandleOnAppResume(long sleepTime, EventArgs args)
        {
            SetNeedRefresh();
        }

    }
}
