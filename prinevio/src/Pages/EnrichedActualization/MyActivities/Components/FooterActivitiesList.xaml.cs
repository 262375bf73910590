/*
 * A content view with no logic beyond loading its XAML-defined layout.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components
{
	public partial class FooterActivitiesList : ContentView
	{
		public FooterActivitiesList()
		{
			InitializeComponent();
		}
	}
}
