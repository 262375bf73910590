/*
 * Code-behind page that resolves its view model from the dependency resolver, hands it the job
 * search answer detail and update callback, then loads the XAML layout and hides the navigation
 * bar.
 */
using System;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DacMyJobSearchQuestionsPage : PeContentPage
	{
		#region Properties
		
		private DacMyJobSearchQuestionsViewModel Vm => Vm<DacMyJobSearchQuestionsViewModel>();
		
		#endregion
		
		public DacMyJobSearchQuestionsPage(IJobSearchAnswerDetail answerDetail, Action<IJobSearchAnswerDetail> detailUpdated) : base(NormeZo.DI.DependencyResolver.Current.Resolve<DacMyJobSearchQuestionsViewModel>())
		{
			// The view model gets its data before InitializeComponent loads the XAML.
			Vm.Init(answerDetail, detailUpdated);
			
			InitializeComponent();
			
			NavigationPage.SetHasNavigationBar(this, false);
		}
	}
}
