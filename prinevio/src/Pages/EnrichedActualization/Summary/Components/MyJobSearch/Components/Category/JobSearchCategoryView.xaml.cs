/*
 * Code-behind for the category block, a StackLayout whose constructor only loads its XAML markup.
 */
using prinevio.Sources.Pages.Component;
using NormeZo.UIComponents.Views.Layouts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Category
{
	public partial class JobSearchCategoryView : StackLayout
	{
		public JobSearchCategoryView()
		{
			InitializeComponent();
		}
	}
}
