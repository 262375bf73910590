/*
 * Sends an AT Internet page tag when the status-update summary page launches. The tag carries a
 * list of "1"/"0" indicators taken from the current declaration's answers. The constructor
 * registers the only handler at once, so the facade must be usable when this object is built.
 * Indicators are built only when the declaration and all nine of its answer sections are non-null;
 * otherwise the page is tagged with an empty list.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Summary;

namespace prinevio.Sources.Analytics.StatusUpdate.Summary
{
	public class XitiStatusUpdateSummaryAnalyticsConfigurer
	{
		internal static readonly string RECAPITULATIF_ACTU_AVEC_EVENEMENT = Screens.Name("Actu_avec_evenement", "Formulaire", "Recapitulatif_actu_avec_evenement");
		private readonly IAtInternetFacade _facade;

		public XitiStatusUpdateSummaryAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterScreen<StatusUpdateSummaryViewModel>("StatusUpdateSummaryPageTracker.pageLaunched", HandlePageLaunched);
		}

		public void HandlePageLaunched(StatusUpdateSummaryViewModel vm)
		{
			var list = new List<string>();
			// The eight entries keep a fixed order: training, worked, internship, sick leave,
			// maternity leave, retirement, disability, looking for a job. For example, if only
			// SickLeave is YES, the list is 0,0,0,1,0,0,0,0.
			if (IsCurrentDeclarationValid(vm))
			{
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.Training.Answer));
				// Worked and WorkedPeriodically share one slot, so nine answers yield eight
				// entries. The slot is "1" if either answer is YES.
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.Worked.Answer, vm.CurrentDeclaration.WorkedPeriodically.Answer));
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.InternshipPeriod.Answer));
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.SickLeave.Answer));
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.MaternityLeave.Answer));
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.Retirement.Answer));
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.Disability.Answer));
				list.Add(GetValueForAnswerState(vm.CurrentDeclaration.LookingForAJob.Answer));
			}

			_facade.TagPage(RECAPITULATIF_ACTU_AVEC_EVENEMENT, list, -1);
		}

		private string GetValueForAnswerState(AnswerState answer)
		{
			// Any answer other than YES maps to "0".
			return answer == AnswerState.YES ? "1" : "0";
		}

		private string GetValueForAnswerState(AnswerState answer1, AnswerState answer2)
		{
			return answer1 == AnswerState.YES || answer2 == AnswerState.YES ? "1" : "0";
		}

		/// <summary>
		/// This guard lets HandlePageLaunched read every .Answer without a null dereference.
		/// </summary>
		private bool IsCurrentDeclarationValid(StatusUpdateSummaryViewModel vm)
		{
			return vm.CurrentDeclaration != null &&
			vm.CurrentDeclaration.Training != null &&
			vm.CurrentDeclaration.Worked != null &&
			vm.CurrentDeclaration.WorkedPeriodically != null &&
			vm.CurrentDeclaration.InternshipPeriod != null &&
			vm.CurrentDeclaration.SickLeave != null &&
			vm.CurrentDeclaration.MaternityLeave != null &&
			vm.CurrentDeclaration.Retirement != null &&
			vm.CurrentDeclaration.Disability != null &&
			vm.CurrentDeclaration.LookingForAJob != null;
		}
	}
}
