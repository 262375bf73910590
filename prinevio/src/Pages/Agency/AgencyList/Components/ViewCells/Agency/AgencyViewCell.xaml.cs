/*
 * Fills one list cell's controls from an AgencyViewModel each time the binding context changes,
 * instead of using XAML bindings. The name, formatted address, type label and optional distance
 * are written into named controls. The last item hides its separator and, on tablets only, gets a
 * rounded border. Tapping the cell sends the agency to the view model's select command.
 */
using System;
using System.Globalization;
using prinevio.Sources.Model.Agency.Enum;
using prinevio.Sources.Pages.Agency.Utils;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Agency
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgencyViewCell : ViewCell
    {
        private const double AGENCY_CELL_BORDER_RADIUS = 24;
        private const string DISTANCE_FORMAT = "F1";
        private const string DISTANCE_UNIT = " km";

        public AgencyViewCell()
        {
            InitializeComponent();
        }
        
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A context of any other type, or null, leaves every control as it was.
            AgencyViewModel agencyViewModel = BindingContext as AgencyViewModel;
            if (agencyViewModel != null)
            {
                AgencyNameLabel.Text = agencyViewModel.Agency.Name;
                AddressLabel.Text = AgencyUtils.FormatAgencyAddress(agencyViewModel.Agency.AddressLines);
                ConfigureAgencyTypeLabel(agencyViewModel.Agency.Type);
                ConfigureDistanceView(agencyViewModel.Agency.Distance);
                Separator.IsVisible = !agencyViewModel.IsLastItem;
                // Radius 24 applies only when both conditions hold; every other cell is explicitly
                // set back to 0.
                BorderLayout.BorderRadius =
                    agencyViewModel.IsLastItem && Device.Idiom == TargetIdiom.Tablet ? AGENCY_CELL_BORDER_RADIUS : 0;
                ClickableContentView.ClickedCommand = agencyViewModel.SelectCommand;
                ClickableContentView.ClickedCommandParameter = agencyViewModel.Agency;
            }
        }

        private void ConfigureDistanceView(double? distance)
        {
            if (distance != null)
            {
                // For example, 3.456 becomes "3.5 km" with an English culture; the decimal
                // separator follows the current culture, so French gives "3,5 km".
                var formattedDistance = ((double) distance).ToString(DISTANCE_FORMAT, CultureInfo.CurrentCulture) + DISTANCE_UNIT;
                DistanceLabel.Text = formattedDistance;
            }
            // A null distance hides the whole layout but does not clear the label's previous text.
            DistanceLayout.IsVisible = distance != null;
        }

        private void ConfigureAgencyTypeLabel(AgencyType agencyType)
        {
            switch (agencyType)
            {
                case AgencyType.Conventional:
                    AgencyTypeLabel.Text = AppResources.AgencyListConventionalAgencyLabel;
                    AgencyTypeLabel.TextColor = UIConstantsV2.SUMMER_SKY_COLOR;
                    break;
                case AgencyType.Specialized:
                    AgencyTypeLabel.Text = AppResources.AgencyListSpecializedAgencyLabel;
                    AgencyTypeLabel.TextColor = UIConstantsV2.EGYPTIAN_BLUE_COLOR;
                    break;
                default:
                    // Unknown types get an empty label, and the text color stays whatever it was
                    // before.
                    AgencyTypeLabel.Text = "";
                    break;
            }
        }
    }
}
