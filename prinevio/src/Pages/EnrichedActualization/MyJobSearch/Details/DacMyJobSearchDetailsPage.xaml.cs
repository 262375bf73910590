/*
 * Shows one job search answer detail on a page with no navigation bar, passing the detail and its
 * update callback to a view model taken from the dependency container.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details
{
	public partial class DacMyJobSearchDetailsPage : PeContentPage
	{
		DacMyJobSearchDetailsViewModel Vm => Vm<DacMyJobSearchDetailsViewModel>();

		public DacMyJobSearchDetailsPage(IJobSearchAnswerDetail answerDetail, System.Action<IJobSearchAnswerDetail> detailUpdated)
			: base(DependencyResolver.Current.Resolve<DacMyJobSearchDetailsViewModel>())
		{
			// Runs before InitializeComponent, so the view model already holds the detail and
			// callback when the XAML loads.
			Vm.Init(answerDetail, detailUpdated);
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}
	}
}
