/*
 * Group header list cell whose constructor only builds the layout declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agencies.Search.List.Components
{
	public partial class AgencyGroupHeader : ViewCell
	{
		public AgencyGroupHeader()
		{
			InitializeComponent();
		}
	}
}
