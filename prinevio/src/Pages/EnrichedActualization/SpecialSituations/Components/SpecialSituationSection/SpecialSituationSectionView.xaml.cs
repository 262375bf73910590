/*
 * Code-behind for a ContentView whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecialSituationSectionView : ContentView
    {
        public SpecialSituationSectionView()
        {
            // Builds the elements declared in XAML, so they must not be used before this call.
            InitializeComponent();
        }
    }
}
