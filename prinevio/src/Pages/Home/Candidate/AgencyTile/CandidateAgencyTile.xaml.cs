/*
 * Shows a candidate's agency entry as a home-menu tile. Init builds a ViewLoadingManager over the
 * loading indicator, the main layout and the gesture view, then hands off to base.Init. Each
 * Refresh override copies one of the base class's Ui* values (status text and style, icon, primary
 * command, background) onto a control. Loading changes arrive through OnUpdatingView or an
 * IsLoading change on the view model; both paths run the loading manager and then rebuild the
 * accessibility name.
 */
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Services.Pages;
using prinevio.Sources.Utils.Accessibility;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.Candidate.AgencyTile
{
    public partial class CandidateAgencyTile : HomeMenuItemBase
    {
        /// <summary>
        /// Set only in Init, so OnUpdatingView and OnVmPropertyChanged need Init to have run before
        /// they dereference it.
        /// </summary>
        private ViewLoadingManager _loadingManager;

        public CandidateAgencyTile()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            // The last callback rebuilds the accessibility name so it follows the loading manager;
            // the two null arguments leave those options unset.
            _loadingManager = new ViewLoadingManager(
                PrimaryLoadingIndicator,
                PrimaryLayout,
                PrimaryGestureView,
                () => UiIsLoading,
                null,
                null,
                () =>
                {
                    RefreshAccessibilityName();
                }
            );
            base.Init();
        }

        protected override void OnUpdatingView(bool updating)
        {
            _loadingManager.ManageLoading();
            RefreshAccessibilityName();
        }

        protected override void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsLoading is handled here, and it skips the base handler; every other property
            // goes to the base handler.
            if (e.PropertyName.Equals(nameof(Vm.IsLoading)))
            {
                _loadingManager.ManageLoading();
                RefreshAccessibilityName();
            }
            else
            {
                base.OnVmPropertyChanged(sender, e);
            }
        }

        protected override void RefreshBackground()
        {
            SetBackgroundColor(PrimaryGestureView);
        }

        protected override void RefreshTexts()
        {
            // Read once so the label's visibility and its text come from the same value; null or
            // empty hides the label.
            string statusText = UiStatusText;
            StatusTextLabel.IsVisible = !string.IsNullOrEmpty(statusText);
            StatusTextLabel.Text = statusText;
            SetLabelStyle(StatusTextLabel, UiStatusTextStyle);
        }

        protected override void RefreshAccessibilityName()
        {
            string accessibilityName;
            // The loading name comes first; the normal name is used only when the service is both
            // available and open; otherwise the title and status text are joined.
            if (Vm.IsLoading)
                accessibilityName = ViewDelegate.LoadingAccessibilityName.FormatAccessible();
            else if (Vm.IsServiceAvailable && Vm.IsServiceOpen)
                accessibilityName = ViewDelegate.AccessibilityName.FormatAccessible();
            else
                accessibilityName = new List<string>()
                {
                    ViewDelegate.Title,
                    UiStatusText
                }.Join();

            PrimaryGestureView.AccessibilityName = accessibilityName;
        }

        protected override void RefreshIcons()
        {
            LeftIcon.Source = UiIcon;
        }

        protected override void RefreshCommands()
        {
            PrimaryGestureView.TouchUpCommand = UiPrimaryCommand;
        }

        /// <summary>
        /// Left empty, so this tile does no notification refresh.
        /// </summary>
        protected override void RefreshNotif()
        {
        }
    }
}
