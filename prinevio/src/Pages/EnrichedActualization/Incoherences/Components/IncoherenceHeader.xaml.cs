/*
 * Loads a StackLayout's XAML layout, then gives the container defined there an accessibility name
 * taken from a resource message passed through FormatKeyForAccessible.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncoherenceHeader : StackLayout
    {
        public IncoherenceHeader()
        {
            InitializeComponent();

            // HeaderContainer is only assigned by InitializeComponent, so this must come after
            // that call.
            HeaderContainer.AccessibilityName = AppResources.EnrichedActualizationIncoherencesHeaderMessage.FormatKeyForAccessible();
        }
    }
}
