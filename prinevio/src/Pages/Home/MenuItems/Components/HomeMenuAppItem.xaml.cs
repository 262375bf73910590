/*
 * Home menu tile for an app. The overrides fill the title, information text, button label and
 * styles, icon, background and tap command from the view delegate, which is the base delegate cast
 * to the app-specific type. Init builds a loading manager over the indicator, layout and gesture
 * view before running the base initialisation. Each view update lets that manager apply the
 * loading state, then refreshes the accessible name.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Xamarin.Forms.Xaml.Internals;
using AbsoluteLayout = Xamarin.Forms.AbsoluteLayout;
using AbsoluteLayoutFlags = Xamarin.Forms.AbsoluteLayoutFlags;
using ActivityIndicator = Xamarin.Forms.ActivityIndicator;
using Button = Xamarin.Forms.Button;
using Color = Xamarin.Forms.Color;
using Label = Xamarin.Forms.Label;
using Layout = Xamarin.Forms.Layout;
using Image = Xamarin.Forms.Image;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.ContentViews;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    public partial class HomeMenuAppItem : HomeMenuItemBase
    {
        #region Properties

        /// <summary>
        /// The base delegate must be a HomeAppMenuItemViewDelegate, or this cast throws on every
        /// access.
        /// </summary>
        public Sources.Pages.Home.MenuItems.Apps.ViewDelegates.HomeAppMenuItemViewDelegate ViewDelegate => (Sources.Pages.Home.MenuItems.Apps.ViewDelegates.HomeAppMenuItemViewDelegate)base.ViewDelegate;

        #endregion

        #region Attributes

        Sources.Services.Pages.ViewLoadingManager _loadingManager;

        #endregion

        #region Constructors 

        public HomeMenuAppItem()
        {
            InitializeComponent();
        }

        #endregion

        #region Private 

        protected override void Init()
        {
            // The loading flag is passed as a lambda, so UiIsLoading is read each time the manager
            // checks it, not once here.
            _loadingManager = new Sources.Services.Pages.ViewLoadingManager(
                PrimaryLoadingIndicator,
                PrimaryLayout,
                PrimaryGestureView,
                () => UiIsLoading,
                accessibilityDelegate: () => RefreshAccessibilityName());
            
            // OnUpdatingView uses _loadingManager without a null check, so it is assigned before
            // anything the base initialisation might trigger.
            base.Init();
        }

        protected override void OnUpdatingView(bool updating)
        {
            _loadingManager.ManageLoading();
            RefreshAccessibilityName();
        }

        protected override void RefreshAccessibilityName()
        {
            // The spoken name follows Vm.IsLoading, swapping to the loading wording while the view
            // model is loading.
            var accessibleText = Vm.IsLoading ?
                ViewDelegate.LoadingAccessibilityName.FormatAccessible() :
                ViewDelegate.AccessibilityName.FormatAccessible();
            PrimaryGestureView.AccessibilityName = accessibleText;
        }

        protected override void RefreshBackground()
        {
            SetBackgroundColor(PrimaryGestureView);
        }

        protected override void RefreshCommands()
        {
            // Reassigned on every refresh so the tile picks up the current UiPrimaryCommand.
            PrimaryGestureView.TouchUpCommand = UiPrimaryCommand;
        }

        protected override void RefreshTexts()
        {
            TitleLabel.Text = ViewDelegate.Title;
            ActionLabel.Text = ViewDelegate.InformationsText;
            ButtonLabelContainer.Style = ViewDelegate.ButtonLabelContainerStyle;
            ButtonLabel.Style = ViewDelegate.ButtonLabelStyle;
            ButtonLabel.Text = ViewDelegate.ButtonLabel;
        }

        protected override void RefreshIcons()
        {
            AppIcon.Source = ViewDelegate.Icon;
        }

        /// <summary>
        /// Left empty, so this tile refreshes nothing for notifications.
        /// </summary>
        protected override void RefreshNotif()
        {
        }

        #endregion
    }
}
