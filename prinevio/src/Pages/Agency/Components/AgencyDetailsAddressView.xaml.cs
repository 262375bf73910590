/*
 * Shows one agency's name, formatted address and type label above a navigate button. Two bindable
 * properties drive it. Setting Agency fills the labels and makes that agency the button's command
 * parameter. Setting NavigateToAgencyCommand passes the command straight to the button, so a click
 * runs the bound command with the agency currently shown.
 */
using SeldeTo.Core.Localization;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Enum;
using prinevio.Sources.Pages.Agency.Utils;
using prinevio.Sources.Res;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ICommand = System.Windows.Input.ICommand;

namespace prinevio.Sources.Pages.Agency.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgencyDetailsAddressView : Grid
    {
        /// <summary>
        /// The change callback runs on each new value. A null agency leaves the earlier labels in
        /// place, because UpdateAgency returns early.
        /// </summary>
        public static readonly BindableProperty AgencyProperty =
            BindableProperty.Create(
                nameof(Agency),
                typeof(AgencyData),
                typeof(AgencyDetailsAddressView),
                default(AgencyData),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                    ((AgencyDetailsAddressView)bindable).UpdateAgency((AgencyData)newValue)
            );

        /// <summary>
        /// The command is held only by the button. A new value, null included, replaces the
        /// button's ClickedCommand directly.
        /// </summary>
        public static readonly BindableProperty NavigateToAgencyCommandProperty =
            BindableProperty.Create(
                nameof(NavigateToAgencyCommand),
                typeof(ICommand),
                typeof(AgencyDetailsAddressView),
                default(ICommand),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                    ((AgencyDetailsAddressView)bindable).AgencyNavigateButton.ClickedCommand = (ICommand)newValue
            );

        public AgencyDetailsAddressView()
        {
            // This creates the named child elements that both change callbacks write to.
            InitializeComponent();
        }

        private void UpdateAgency(AgencyData agency)
        {
            if (agency == null) return;

            // This lets the shared navigation command tell which agency was tapped.
            AgencyNavigateButton.ClickedCommandParameter = agency;
            AgencyNameLabel.Text = agency.Name;
            // When the callback runs, Agency already holds the new value, so it is the same object
            // as agency.
            AgencyAddressLabel.Text = AgencyUtils.FormatAgencyAddress(Agency.AddressLines);

            switch (Agency.Type)
            {
                case AgencyType.Conventional:
                    AgencyTypeLabel.Text = AppResources.AgencyListConventionalAgencyLabel;
                    AgencyTypeLabel.TextColor = Constants.UIConstantsV2.SUMMER_SKY_COLOR;
                    break;
                case AgencyType.Specialized:
                    AgencyTypeLabel.Text = AppResources.AgencyListSpecializedAgencyLabel;
                    AgencyTypeLabel.TextColor = Constants.UIConstantsV2.EGYPTIAN_BLUE_COLOR;
                    break;
                // An unknown type gets empty text, but TextColor keeps whatever the last known
                // type set.
                default:
                    AgencyTypeLabel.Text = string.Empty;
                    break;
            }
        }

        public AgencyData Agency
        {
            get => (AgencyData)GetValue(AgencyProperty);
            set => SetValue(AgencyProperty, value);
        }

        public ICommand NavigateToAgencyCommand
        {
            get => (ICommand)GetValue(NavigateToAgencyCommandProperty);
            set => SetValue(NavigateToAgencyCommandProperty, value);
        }
    }
}
