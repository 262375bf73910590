/*
 * Defines a list cell for the period view; its constructor only loads the XAML-compiled layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period {

    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class PeriodCellView : ViewCell {
        public PeriodCellView () {
            InitializeComponent ();
        }
    }
}
