/*
 * Xamarin.Forms stack layout whose content comes from its paired XAML markup.
 */
namespace prinevio.Sources.Pages.Compensation.CompensationSummary.Components
{
    public partial class CompensationNotConnected : Xamarin.Forms.StackLayout
    {
        public CompensationNotConnected()
        {
            // Builds the XAML-declared children; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
