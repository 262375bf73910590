/*
 * A compact home-menu tile that shows a title, optional status and information texts, an icon and
 * a notification badge, all read from its view model and view delegate. Init builds a
 * ViewLoadingManager over the loading indicator, layout and gesture view, then calls base
 * initialization. Each OnUpdatingView call lets that manager react to UiIsLoading and then
 * recomputes the accessibility name. Each Refresh override pushes one group of values into the
 * XAML controls.
 */
using System.Collections.Generic;
using prinevio.Sources.Services.Pages;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
	public partial class HomeMenuSmallItem : HomeMenuItemBase
    {
        /// <summary>
        /// This is assigned in Init, not in the constructor, so OnUpdatingView depends on Init
        /// having run first.
        /// </summary>
        private ViewLoadingManager _loadingManager;

        public HomeMenuSmallItem()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            _loadingManager = new ViewLoadingManager(
                PrimaryLoadingIndicator,
                // ReSharper disable once PossibleNullReferenceException
                PrimaryLayout,
                PrimaryGestureView,
                () => UiIsLoading,
                accessibilityDelegate: RefreshAccessibilityName
            );
            base.Init();
        }

        #region UI FIELDS

        /// <summary>
        /// The badge only exists while the secondary service is both available and open; otherwise
        /// the icon is null and both sizes fall to 0.0, which collapses the image.
        /// </summary>
        public virtual string UiNotifIcon => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen
            ? ViewDelegate.NotifIcon
            : null;

        public virtual double UiNotifIconWidthRequest => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen
            ? ViewDelegate.NotifIconWidthRequest
            : 0.0;

        public virtual double UiNotifIconHeightRequest => Vm.IsSecondaryServiceAvailable && Vm.IsSecondaryServiceOpen
            ? ViewDelegate.NotifIconHeightRequest
            : 0.0;

        #endregion

        #region VIEW REFRESH

        protected override void OnUpdatingView(bool updating)
        {
            _loadingManager.ManageLoading();
            RefreshAccessibilityName();
        }

        protected override void RefreshBackground()
        {
            SetBackgroundColor(PrimaryGestureView);
        }

        protected override void RefreshTexts()
        {
            PrimaryTitleLabel.Text = ViewDelegate.Title;
            SetLabelStyle(PrimaryTitleLabel, ViewDelegate.TitleStyle);

            var statusTextValue = UiStatusText;
            // The container and the label are both hidden when the status text is null or empty,
            // so no empty box takes up space.
            StatusTextContainer.IsVisible = !string.IsNullOrEmpty(statusTextValue);
            StatusTextLabel.IsVisible = !string.IsNullOrEmpty(statusTextValue);
            StatusTextLabel.Text = statusTextValue;
            SetLabelStyle(StatusTextLabel, UiStatusTextStyle);

            var informationsTextValue = UiInformationsText;
            InformationTextLabel.IsVisible = !string.IsNullOrEmpty(informationsTextValue);
            InformationTextLabel.Text = informationsTextValue;
            InformationTextLabel.MaxLines = ViewDelegate.InformationsTextMaxLines;
            SetLabelStyle(InformationTextLabel, UiInformationsTextStyle);

            var informationsComplementaryTextValue = UiInformationsComplementaryText;
            InformationsComplementaryTextLabel.IsVisible = !string.IsNullOrEmpty(informationsComplementaryTextValue);
            InformationsComplementaryTextLabel.Text = informationsComplementaryTextValue;
            InformationsComplementaryTextLabel.MaxLines = ViewDelegate.InformationsComplementaryTextMaxLines;
            SetLabelStyle(InformationsComplementaryTextLabel, UiInformationsComplementaryTextStyle);

            // The information container stays visible if either label is visible. For example, an
            // empty main text with a complementary text "x" still shows the container.
            InformationTextContainer.IsVisible = InformationsComplementaryTextLabel.IsVisible || InformationTextLabel.IsVisible;
        }

        protected override void RefreshAccessibilityName()
        {
            // Loading has priority: while loading, the loading name is used even if the service is
            // open. When not loading and the main service is unavailable or closed, the name falls
            // back to the title and status text joined.
            var accessibilityName = Vm.IsLoading switch
            {
                true => ViewDelegate.LoadingAccessibilityName.FormatAccessible(),
                false when Vm.IsServiceAvailable && Vm.IsServiceOpen => ViewDelegate.AccessibilityName.FormatAccessible(),
                _ => new List<string> { ViewDelegate.Title, UiStatusText }.Join()
            };
            PrimaryGestureView.AccessibilityName = accessibilityName;
        }

        protected override void RefreshIcons()
        {
            PrimaryIconImage.Source = UiIcon;
            PrimaryIconImage.WidthRequest = UiIconWidthRequest;
            PrimaryIconImage.HeightRequest = UiIconHeightRequest;
        }

        protected override void RefreshCommands()
        {
            // The command fires on touch-up of the whole gesture view, not on the icon or labels
            // alone.
            PrimaryGestureView.TouchUpCommand = UiPrimaryCommand;
        }

        protected override void RefreshNotif()
        {
            // The image is hidden before its source is cleared and its size drops to zero.
            if (UiNotifIcon == null)
            {
                NotifIconImage.IsVisible = false;
            }

            NotifIconImage.Source = UiNotifIcon;
            NotifIconImage.WidthRequest = UiNotifIconWidthRequest;
            NotifIconImage.HeightRequest = UiNotifIconHeightRequest;

            // The image is shown only after its source and size have been set.
            if (UiNotifIcon != null)
            {
                NotifIconImage.IsVisible = true;
            }
        }

        #endregion
    }
}
