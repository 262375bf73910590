/*
 * A tile with a primary area and a secondary micro tile. Init creates a loading manager for the
 * primary area and gives the micro tile its loading and accessibility callbacks, then runs the
 * base Init. The overridden hooks write the Ui values into labels, images, commands and
 * accessibility names that subclasses supply as abstract properties. Primary values follow the
 * main service flags, and secondary values follow IsSecondaryServiceAvailable and
 * IsSecondaryServiceOpen.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Pages;
using prinevio.Sources.Utils.Accessibility;
using System.Collections.Generic;
using System.Windows.Input;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    public abstract class HomeMenuItemWithActionsBase : HomeMenuItemBase
    {
        /// <summary>
        /// Created in Init and used by OnUpdatingView; a new one is made on every Init.
        /// </summary>
        private ViewLoadingManager _primaryLoadingManager = null;

        protected HomeMenuItemWithActionsBase()
        {
        }

        public new IHomeMenuItemWithActionsViewDelegate ViewDelegate
        {
            // The as cast yields null when the assigned delegate does not implement the actions
            // interface.
            get => base.ViewDelegate as IHomeMenuItemWithActionsViewDelegate;
            set { base.ViewDelegate = value; }
        }

        protected abstract StackLayout InternalPrimaryLoadingIndicator { get; }
        protected abstract StackLayout InternalPrimaryLayout { get; }
        protected abstract ZaltevanGestureView InternalPrimaryGestureView { get; }
        protected abstract Label InternalPrimaryLoadingMessage { get; }

        protected abstract Label InternalPrimaryTitleLabel { get; }
        protected abstract UILabel InternalStatusTextLabel { get; }
        protected abstract UILabel InternalInformationTextLabel { get; }
        protected abstract UILabel InternalInformationsComplementaryTextLabel { get; }
        protected abstract Label InternalActionTextLabel { get; }
        protected abstract StackLayout InternalActionTextContainer { get; }

        protected abstract Image InternalPrimaryIconImage { get; }

        protected abstract HomeMicroTileItem InternalSecondaryMicroTileItem { get; }

        protected override void Init()
        {
            // The manager reads loading state and message through delegates, so it sees current
            // values whenever ManageLoading runs.
            _primaryLoadingManager = new ViewLoadingManager(InternalPrimaryLoadingIndicator, InternalPrimaryLayout, InternalPrimaryGestureView, () => UiIsLoading, InternalPrimaryLoadingMessage, () => UiLoadingMessage, () => RefreshAccessibilityName());
            InternalSecondaryMicroTileItem.Init(() => UiIsSecondaryServiceLoading, () => RefreshMicroTileAccessibilityName());

            // Runs after the manager exists, because base Init starts a Refresh whose task calls
            // OnUpdatingView.
            base.Init();
        }

        protected override void OnUpdatingView(bool updating)
        {
            // The flag argument is not needed here: both managers read UiIsLoading or
            // UiIsSecondaryServiceLoading, and both of those include IsUpdatingView.
            _primaryLoadingManager.ManageLoading();
            InternalSecondaryMicroTileItem.ManageLoading();
            RefreshAccessibilityName();
        }

        protected override void RefreshBackground()
        {
            SetBackgroundColor(InternalPrimaryGestureView);
        }

        protected override void RefreshTexts()
        {
            InternalPrimaryTitleLabel.Text = ViewDelegate.Title;
            SetLabelStyle(InternalPrimaryTitleLabel, ViewDelegate.TitleStyle);

            InternalStatusTextLabel.MaxLines = ViewDelegate.ConstantsConfig.StatusTextMaxLines;
            InternalStatusTextLabel.Text = UiStatusText;
            SetLabelStyle(InternalStatusTextLabel, UiStatusTextStyle);
            // Each label below is shown only when its text is non-empty. For example, for an
            // available but closed service the status reads HomeServiceDisabled, while the
            // information and action texts are null and hidden.
            InternalStatusTextLabel.IsVisible = !string.IsNullOrEmpty(UiStatusText);

            InternalInformationTextLabel.Text = UiInformationsText;
            InternalInformationTextLabel.MaxLines = ViewDelegate.InformationsTextMaxLines;
            SetLabelStyle(InternalInformationTextLabel, UiInformationsTextStyle);
            InternalInformationTextLabel.IsVisible = !string.IsNullOrEmpty(UiInformationsText);

            InternalInformationsComplementaryTextLabel.Text = UiInformationsComplementaryText;
            InternalInformationsComplementaryTextLabel.MaxLines = ViewDelegate.InformationsComplementaryTextMaxLines;
            SetLabelStyle(InternalInformationsComplementaryTextLabel, UiInformationsComplementaryTextStyle);
            InternalInformationsComplementaryTextLabel.IsVisible = !string.IsNullOrEmpty(UiInformationsComplementaryText);

            InternalActionTextLabel.Text = UiActionText;
            SetLabelStyle(InternalActionTextLabel, UiActionTextStyle);
            InternalActionTextContainer.IsVisible = !string.IsNullOrEmpty(UiActionText);

            InternalSecondaryMicroTileItem.RefreshTexts(ViewDelegate.IsVisibleSecondaryAction, UiSecondaryActionText, UiSecondaryActionTextStyle);

            // Forces a new layout after the text and visibility changes, since shown or hidden
            // labels change the size of the primary area.
            InternalPrimaryLayout.ForceLayout();
        }

        protected override void RefreshAccessibilityName()
        {
            string accessibilityName = string.Empty;

            if (UiIsLoading)
            {
                // While loading, the loading name replaces the normal one, so screen readers
                // announce the pending state.
                accessibilityName = ViewDelegate.LoadingAccessibilityName.FormatAccessible();
            }
            else
            {
                if (Vm.IsServiceAvailable && Vm.IsServiceOpen)
                {
                    accessibilityName = ViewDelegate.AccessibilityName.FormatAccessible();
                }
                else
                {
                    // When the service is unavailable or closed, the name is the title joined with
                    // the status, such as the title plus HomeServiceDisabled.
                    accessibilityName = new List<string>() { ViewDelegate.Title, UiStatusText }.Join();
                }
            }

            InternalPrimaryGestureView.AccessibilityName = accessibilityName;

            // The micro tile's name is refreshed together with the primary one.
            RefreshMicroTileAccessibilityName();
        }

        private void RefreshMicroTileAccessibilityName()
        {
            InternalSecondaryMicroTileItem.RefreshAccessibilityName(ViewDelegate.SecondaryAccessibilityName, ViewDelegate.SecondaryLoadingAccessibilityName, UiIsSecondaryServiceLoading);
        }

        protected override void RefreshIcons()
        {
            InternalPrimaryIconImage.Source = UiIcon;
            InternalPrimaryIconImage.WidthRequest = UiIconWidthRequest;
            InternalPrimaryIconImage.HeightRequest = UiIconHeightRequest;

            InternalSecondaryMicroTileItem.RefreshIcons(UiSecondaryActionIcon, UiSecondaryActionIconWidthRequest, UiSecondaryActionIconHeightRequest);
        }

        protected override void RefreshNotif()
        {
            InternalSecondaryMicroTileItem.RefreshNotif(UiSecondaryActionNotifIcon, UiSecondaryActionNotifIconWidthRequest, UiSecondaryActionNotifIconHeightRequest);
        }

        protected override void RefreshCommands()
        {
            InternalPrimaryGestureView.TouchUpCommand = UiPrimaryCommand;
            InternalSecondaryMicroTileItem.TouchUpCommand = UiSecondaryCommand;
        }

        #region ui

        // secondary
        public virtual string UiSecondaryActionText => ViewDelegate.SecondaryActionText;
        /// <summary>
        /// Like the other secondary values, this needs the secondary service to be both available
        /// and open; otherwise the disabled variant is used.
        /// </summary>
        public virtual Style UiSecondaryActionTextStyle => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen ?
            ViewDelegate.ConstantsConfig.SecondaryActionTextStyle : ViewDelegate.ConstantsConfig.SecondaryActionDisabledTextStyle;
        public virtual string UiSecondaryActionIcon => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen ? ViewDelegate.SecondaryActionIcon : ViewDelegate.DisabledSecondaryActionIcon;
        public virtual Color UiSecondaryActionIconBackgroundColor => (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen) ?
            ViewDelegate.ConstantsConfig.ActionBarSecondaryActionBackgroundColor : ViewDelegate.ConstantsConfig.ActionBarSecondaryActionBackgroundColorDisabled;
        public virtual double UiSecondaryActionIconWidthRequest => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen ? ViewDelegate.SecondaryActionIconWidthRequest : ViewDelegate.DisabledSecondaryActionIconWidthRequest;
        public virtual double UiSecondaryActionIconHeightRequest => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen ? ViewDelegate.SecondaryActionIconHeightRequest : ViewDelegate.DisabledSecondaryActionIconHeightRequest;
        /// <summary>
        /// When the secondary service is not usable, the notification icon is null and has a size
        /// of zero.
        /// </summary>
        public virtual string UiSecondaryActionNotifIcon => (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen) ? ViewDelegate.SecondaryActionNotifIcon : null;
        public virtual double UiSecondaryActionNotifIconWidthRequest => (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen) ? ViewDelegate.SecondaryActionNotifIconWidthRequest : 0;
        public virtual double UiSecondaryActionNotifIconHeightRequest => (Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen) ? ViewDelegate.SecondaryActionNotifIconHeightRequest : 0;
        /// <summary>
        /// Shows secondary loading while the secondary service loads or during a non-quiet Refresh.
        /// </summary>
        public virtual bool UiIsSecondaryServiceLoading => Vm.IsSecondaryServiceLoading || IsUpdatingView;
        /// <summary>
        /// Unlike the primary command, there is no feature-enabled check: unavailable comes first,
        /// then closed, then the secondary action.
        /// </summary>
        public virtual ICommand UiSecondaryCommand => !Vm.IsSecondaryServiceAvailable ? Vm.ServiceUnavailableCommand :
                !Vm.IsSecondaryServiceOpen ? Vm.ServiceDisabledCommand :
                Vm.SecondaryActionCommand;

        /// <summary>
        /// The action text and its style are null unless the main service is available and open,
        /// which hides the action container.
        /// </summary>
        public virtual string UiActionText => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.ActionText : null;
        public virtual Style UiActionTextStyle => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.ActionTextStyle : null;
        #endregion
    }
}
