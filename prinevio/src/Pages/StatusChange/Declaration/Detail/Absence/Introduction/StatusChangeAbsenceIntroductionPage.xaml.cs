/*
 * Builds a Xamarin.Forms page for the absence introduction step of a status change. It gets its
 * view model from the dependency resolver, hands it the status change passed in, then loads the
 * XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.StatusChange.Data;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction
{
	public partial class StatusChangeAbsenceIntroductionPage : PeContentPage
	{
		public StatusChangeAbsenceIntroductionPage(IStatusChangeData statusChange) : base(DependencyResolver.Current.Resolve<StatusChangeAbsenceIntroductionViewModel>())
		{
			// The status change is assigned before InitializeComponent runs, so it is already in
			// place when the XAML layout is built.
			Vm.StatusChange = statusChange;

			InitializeComponent();
			// This hides the bar only when the page is shown inside a NavigationPage.
			NavigationPage.SetHasNavigationBar(this, false);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Valider les arguments des méthodes publiques",
			Justification = "<En attente>")]
		public StatusChangeAbsenceIntroductionViewModel Vm => Vm<StatusChangeAbsenceIntroductionViewModel>();
	}
}
