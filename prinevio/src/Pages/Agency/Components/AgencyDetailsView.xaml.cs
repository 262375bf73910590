/*
 * Xamarin.Forms layout that receives an agency record and a navigation command through bindable
 * properties and passes them on to its child views. Changing Agency sends the new value to both
 * the address and opening-time views, while the command reaches only the address view.
 */
using System.Windows.Input;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agency.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgencyDetailsView : StackLayout
    {
        public AgencyDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both children get the same instance, and a null agency is passed through to them
        /// unchanged.
        /// </summary>
        private void UpdateAgency(AgencyData agency)
        {
            AgencyDetailsAddressView.Agency = agency;
            AgencyDetailsOpeningTimeView.Agency = agency;
        }

        /// <summary>
        /// The callback runs when the stored value changes, so the children stay in step with
        /// bindings as well as direct sets.
        /// </summary>
        public static readonly BindableProperty AgencyProperty = BindableProperty.Create("Agency", typeof(AgencyData), typeof(AgencyDetailsView), null, BindingMode.OneWay, null,
            (bindable, oldValue, newValue) =>
            {
                ((AgencyDetailsView)bindable).UpdateAgency((AgencyData)newValue);
            });

        public AgencyData Agency
        {
            get => (AgencyData)GetValue(AgencyProperty);
            set => SetValue(AgencyProperty, value);
        }
        
        /// <summary>
        /// Only the address view receives this command; the opening-time view has no navigation.
        /// </summary>
        public static readonly BindableProperty NavigateToAgencyCommandProperty = BindableProperty.Create("NavigateToAgencyCommand", typeof(ICommand), typeof(AgencyDetailsView), null, BindingMode.OneWay, null,
            (bindable, oldValue, newValue) =>
            {
                ((AgencyDetailsView)bindable).AgencyDetailsAddressView.NavigateToAgencyCommand = (ICommand)newValue;
            });

        public ICommand NavigateToAgencyCommand
        {
            get => (ICommand)GetValue(NavigateToAgencyCommandProperty);
            set => SetValue(NavigateToAgencyCommandProperty, value);
        }
    }
}
