/*
 * Code-behind for the sick-leave date page. It resolves its view model from the dependency
 * resolver, passes it and the init parameters to the shared date-page base, and exposes the view
 * model under its concrete type.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DatePage;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave
{
	public class DacSickLeavePage : DacSituationDatePage
	{
		public DacSickLeavePage(DacSickLeavePageInitParams param)
			: base(DependencyResolver.Current.Resolve<DacSickLeavePageViewModel>(), param)
		{
		}

		internal DacSickLeavePageViewModel Vm => Vm<DacSickLeavePageViewModel>();
	}
}
