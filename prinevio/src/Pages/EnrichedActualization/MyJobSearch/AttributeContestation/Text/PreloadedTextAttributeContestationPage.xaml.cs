/*
 * Text-attribute contestation page that only builds its XAML content; all contestation behaviour
 * comes from the configuration handed to the base page.
 */
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Text
{
    public partial class PreloadedTextAttributeContestationPage : PreloadedAttributeContestationPage
    {
        public PreloadedTextAttributeContestationPage(AttributeContestationPageConfiguration pageConfig) : base(pageConfig)
        {
            InitializeComponent();
        }
    }
}
