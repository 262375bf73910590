/*
 * Fills an agency list item from its AgencyItemViewModel each time the binding context changes,
 * setting the name, full address, next-slot text and next-slot colour. Tapping the item runs
 * SelectAgencyCommand with that agency's Planning as the parameter.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Components
{
    using NormeZo.UIComponents.DesignSystem;
    using NormeZo.UIComponents.DesignSystem.Styles;
    using NormeZo.UIComponents.Views.ContentViews;
    using NormeZo.UIComponents.Views.Images;
    using NormeZo.UIComponents.Views.Labels;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgencyItemView : ClickableContentView
    {
        public AgencyItemView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A null binding context, or one of another type, leaves the labels and click command
            // as they were.
            var viewModel = BindingContext as AgencyItemViewModel;
            if (viewModel != null)
            {
                AgencyNameLabel.Text = viewModel.Agency.Name;
                AgencyAddressLabel.Text = viewModel.Agency.FullAddress;
                // The address colour is a fixed design-system value, while the slot label's colour
                // comes from the view model.
                AgencyAddressLabel.TextColor = DSConstants.TEXT_COLOR_80;
                NextAvailableTimeSlotLabel.Text = viewModel.NextAvailableTimeSlotText;
                NextAvailableTimeSlotLabel.TextColor = viewModel.NextAvailableTimeSlotTextColor;
                ClickedCommand = viewModel.SelectAgencyCommand;
                ClickedCommandParameter = viewModel.Planning;
            }
        }
    }
}
