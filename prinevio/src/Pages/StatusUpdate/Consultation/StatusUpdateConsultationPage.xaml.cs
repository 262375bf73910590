/*
 * Shows a read-only view of the current status-update declaration. The constructor initializes the
 * view model, builds the XAML tree, fills the view once, and then refills it whenever the view
 * model reports a change to CurrentDeclaration. While CurrentDeclaration is null nothing is
 * filled. Otherwise the summary component receives the session and the declaration. The status
 * label, icon, information line, accessible name and bottom-button style are then derived from
 * StatusUpdateState, InformationsText and the current user's edit rights. A summary period
 * becoming visible sets the view model's HasShowedISPeriod flag, and RemoveListenersOnDispose
 * detaches both handlers.
 */
using System.ComponentModel;
using Autofac;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.StatusUpdate.Components;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Consultation
{
    public partial class StatusUpdateConsultationPage : PeContentPage
    {
        public StatusUpdateConsultationPage() : base(DependencyResolver.Current.Resolve<StatusUpdateConsultationViewModel>())
        {
            Vm.Init();
            // InitializeComponent assigns the named XAML elements such as SummaryContent,
            // StatusText and IconImage. ManageCurrentDeclaration must therefore run after it, or
            // it would use fields that are still null.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The view is filled once with whatever declaration Init left in place; the
            // subscription below only covers later changes.
            ManageCurrentDeclaration();

            Vm.PropertyChanged += HandleVmPropertyChanged;
        }

        /// <summary>
        /// Every read of Vm goes through DependencyResolver.Current.Resolve. The object passed to
        /// base, the one subscribed to and the one unsubscribed from each come from a separate
        /// Resolve call.
        /// </summary>
        public StatusUpdateConsultationViewModel Vm => DependencyResolver.Current.Resolve<StatusUpdateConsultationViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }

        public override void RemoveListenersOnDispose()
        {
            // Both the summary handler and the view model subscription made in the constructor
            // are detached here.
            SummaryContent.PeriodVisibilityChanged -= HandleSummaryContentPeriodeVisibilyChanged;
            Vm.PropertyChanged -= HandleVmPropertyChanged;

            base.RemoveListenersOnDispose();
        }

        private void HandleVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to CurrentDeclaration triggers a refill; every other view model
            // notification is ignored.
            if (e.PropertyName.Equals(nameof(Vm.CurrentDeclaration)))
            {
                ManageCurrentDeclaration();
            }
        }

        private void ManageCurrentDeclaration()
        {
            // With a null declaration, every view element keeps what it already shows, including
            // the icon and texts from an earlier fill.
            if (Vm.CurrentDeclaration != null)
            {
                SummaryContent.Init(Vm.Session, Vm.CurrentDeclaration, true);
                SummaryContent.PeriodVisibilityChanged += HandleSummaryContentPeriodeVisibilyChanged;

                InitStatusStateInformation();
            }
        }

        private void HandleSummaryContentPeriodeVisibilyChanged(object sender, StatusUpdatePeriodVisibilityEventArgs e)
        {
            // Only a change to visible is recorded; hiding the period later never resets
            // HasShowedISPeriod to false.
            if (e.IsVisible)
            {
                Vm.HasShowedISPeriod = true;
            }
        }

        private void InitStatusStateInformation()
        {
            // UpdateAccessibility must run after UpdateStatusText and UpdateMonthText, because it
            // reads the texts those two have just written.
            UpdateStatusText();
            UpdateStatusIcon();
            UpdateMonthText();
            UpdateAccessibility();
            InitBottomButton();
        }

        private void InitBottomButton()
        {
            // Users who cannot modify the declaration get the white button style; otherwise the
            // style set in XAML is kept.
            if (!Vm.Session.CurrentUser.CanModifyDeclaration())
            {
                EditOrBackButton.Style = Constants.StylesConstants.WHITE_BUTTON;
            }
        }

        #region UpdateView Methods

        private void UpdateStatusIcon()
        {
            var iconSource = "";
            // Each known state maps to its own image, and any other value falls to the forbidden
            // icon. For example, PROCESS selects home_status_update_process.png.
            switch (Vm.StatusUpdateState)
            {
                case Model.User.Enum.StatusUpdateState.CLOSE:
                    iconSource = "home_status_update_close.png";
                    break;
                case Model.User.Enum.StatusUpdateState.OPEN:
                    iconSource = "home_status_update_open.png";
                    break;
                case Model.User.Enum.StatusUpdateState.UPDATE:
                    iconSource = "home_status_update_update.png";
                    break;
                case Model.User.Enum.StatusUpdateState.PROCESS:
                    iconSource = "home_status_update_process.png";
                    break;
                case Model.User.Enum.StatusUpdateState.DONE:
                    iconSource = "home_status_update_done.png";
                    break;
                case Model.User.Enum.StatusUpdateState.DAC_DRAFT:
                    iconSource = "home_status_update_dac_draft.png";
                    break;
                default:
                    iconSource = "home_status_update_forbidden.png";
                    break;
            }
            IconImage.Source = iconSource;
            // The icon size is fixed at 21 by 26 whatever the state is.
            IconImage.WidthRequest = 21;
            IconImage.HeightRequest = 26;
        }

        private void UpdateStatusText()
        {
            // A new Label style is built on every call, so a refill replaces the previous style
            // instead of adding setters to it.
            var style = new Style(typeof(Label));
            Color statusTextColor;
            string title = string.Empty;
            // The same state drives both the color and the localized title. For example, DONE
            // yields the done color with HomeStatusUpdateDoneStateLabel, and any unlisted state
            // uses the impossible color and label.
            switch (Vm.StatusUpdateState)
            {
                case Model.User.Enum.StatusUpdateState.CLOSE:
                    statusTextColor = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_STATUS_UPDATE_CLOSE_STATUS_TEXT_COLOR;
                    title = Res.AppResources.HomeStatusUpdateCloseStateLabel;
                    break;
                case Model.User.Enum.StatusUpdateState.OPEN:
                    statusTextColor = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_STATUS_UPDATE_OPEN_STATUS_TEXT_COLOR;
                    title = Res.AppResources.HomeStatusUpdateOpenStateLabel;
                    break;
                case Model.User.Enum.StatusUpdateState.UPDATE:
                    statusTextColor = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_STATUS_UPDATE_UPDATE_STATUS_TEXT_COLOR;
                    title = Res.AppResources.HomeStatusUpdateUpdateStateLabel;
                    break;
                case Model.User.Enum.StatusUpdateState.PROCESS:
                    statusTextColor = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_STATUS_UPDATE_PROCESS_STATUS_TEXT_COLOR;
                    title = Res.AppResources.HomeStatusUpdateProcessStateLabel;
                    break;
                case Model.User.Enum.StatusUpdateState.DONE:
                    statusTextColor = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_STATUS_UPDATE_DONE_STATUS_TEXT_COLOR;
                    title = Res.AppResources.HomeStatusUpdateDoneStateLabel;
                    break;
                case Model.User.Enum.StatusUpdateState.DAC_DRAFT:
                    statusTextColor = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_STATUS_UPDATE_DAC_DRAFT_STATUS_TEXT_COLOR;
                    title = Res.AppResources.HomeStatusUpdateDacDraftStateLabel;
                    break;
                default:
                    statusTextColor = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_STATUS_UPDATE_IMPOSSIBLE_STATUS_TEXT_COLOR;
                    title = Res.AppResources.HomeStatusUpdateImpossibleStateLabel;
                    break;
            }

            style.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = statusTextColor
            });
            style.Setters.Add(new Setter
            {
                Property = Label.FontSizeProperty,
                Value = 18.0
            });

            style.Setters.Add(new Setter
            {
                Property = Label.FontFamilyProperty,
                Value = Pages.Home.MenuItems.Constants.HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_FONT_FAMILY
            });

            style.Setters.Add(new Setter
            {
                Property = Label.HorizontalTextAlignmentProperty,
                Value = TextAlignment.Center
            });

            StatusText.Text = title;
            // TextColor is set directly as well as through the style. In Xamarin.Forms a directly
            // set value takes precedence over a style setter, and both carry the same color here.
            StatusText.TextColor = statusTextColor;
            StatusText.Style = style;
        }

        private void UpdateMonthText()
        {
            string statusInformation = Vm.InformationsText;
            // Null, empty or whitespace-only information hides the whole month layout. MonthText
            // keeps its earlier text in that case, and UpdateAccessibility still reads it.
            if (!string.IsNullOrWhiteSpace(statusInformation))
            {
                MonthText.Text = statusInformation;
                MonthText.Style = Pages.Home.MenuItems.Constants.HomeDefaultConstants.INFORMATIONS_TEXT_STYLE;
                MonthLayout.IsVisible = true;
            }
            else
            {
                MonthLayout.IsVisible = false;
            }
        }

        private void UpdateAccessibility()
        {
            // StatusContent is exposed to assistive technology as a single element. Its name joins
            // the status title and the month text, so screen readers announce them together.
            StatusContent.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
            StatusContent.SetValue(AutomationProperties.NameProperty, Sources.Utils.Accessibility.AccessibleStringExtension.Join(StatusText.Text, MonthText.Text));
        }

        #endregion
    }
}
