using prinevio.Sources.Res;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange.Dto;


namespace prinevio.Sources.Model.StatusChange.Data.Impl
{
	/// <summary>
	/// Maternity leave shares the generic single-period declaration page and event type, told apart
	/// only by type code "MT".
	/// </summary>
	public class MaternityLeaveStatusChangeData : AbstractStatusChangeData
	{
		private readonly SinglePeriodStatusChangeEvent _declaration;
		public MaternityLeaveStatusChangeData(bool isPending, StatusChangeDto data) : base()
		{
			// Initialisation du FO
			this.ListItemLabel = AppResources.StatusChangeMaternityLeaveLabel;
			this.PageTitle = AppResources.StatusChangeMaternityLeaveTitle;
			this.DeclarationPageKey = "StatusChangeSinglePeriodDeclarationPage";
			this.IsPending = isPending;
			this.NeedDocumentUploadable = false;

			// Initialisation des stepviews
			NumberOfStep = 3;

			// Creation maternity leave declaration object
			_declaration = new SinglePeriodStatusChangeEvent(null)
			{
				RegisterDate = data.RegisterDate,
				StatusChangeType = "MT"
			};
			Declaration = _declaration;
		}

		/// <summary>
		///     Récupère les données nécessaires au résumé du changement de shituation dapres la creation du FO.
		/// </summary>
		public override StatusChangeSummaryData Summary
		{
			// StartDate and IsLookingForAJob must be set before this is read; the end date is
			// optional.
			get
			{
				var summary = new StatusChangeSummaryData
				{
					DeclarationTitle = AppResources.StatusChangeSummaryMaternityLeaveLabel,
					StartDate =  _declaration.StartDate.Value,
					IsLookingForAJob = _declaration.IsLookingForAJob.Value
				};
				// Guarded because an open-ended leave has no end date and reading .Value would
				// throw.
				if(_declaration.HasEndDate)
				{
					summary.EndDate = _declaration.EndDate.Value;
				}

				return summary;
			}
		}

		/// <summary>
		///     Récupère les données nécessaires au Text Title du changement de situation.
		/// </summary>
		public override string ConfirmationPageTextTitle => AppResources.StatusChangeMaternityLeaveConfirmationPageTextTitle;
	}
}
