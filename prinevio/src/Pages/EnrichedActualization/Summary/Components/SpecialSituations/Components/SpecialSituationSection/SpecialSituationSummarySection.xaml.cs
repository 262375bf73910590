/*
 * Code-behind for a view defined in XAML markup; its only logic is building the element tree from
 * that markup when the view is constructed.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecialSituationSummarySection
    {
        public SpecialSituationSummarySection()
        {
            // Builds the element tree from the markup; any code added to this constructor that
            // touches named elements must come after this call, since those fields are unset
            // before it.
            InitializeComponent();
        }
    }
}
