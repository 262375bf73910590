/*
 * A double-text contestation page that only loads its XAML layout and passes the configuration to
 * the preloaded base page.
 */
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.DoubleText
{
	public partial class PreloadedDoubleTextAttributeContestationPage : PreloadedAttributeContestationPage
	{
        public PreloadedDoubleTextAttributeContestationPage(AttributeContestationPageConfiguration pageConfig) : base(pageConfig)
		{
			InitializeComponent();
		}
	}
}
