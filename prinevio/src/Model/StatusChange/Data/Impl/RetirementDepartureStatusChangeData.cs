using prinevio.Sources.Res;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange.Dto;


namespace prinevio.Sources.Model.StatusChange.Data.Impl
{
	/// <summary>
	/// Retirement change: three steps, and it is the only one of these three types that asks for a
	/// document upload.
	/// </summary>
	public class RetirementDepartureStatusChangeData : AbstractStatusChangeData
	{
		private readonly RetirementDepartureStatusChangeEvent _declaration;

		/// <summary>
		///     Constructor for new StatusChange.
		/// </summary>
		public RetirementDepartureStatusChangeData(bool isPending, StatusChangeDto data) : base()
		{
			// Initialisation du FO
			this.ListItemLabel = AppResources.StatusChangeRetirementDepartureLabel;
			this.PageTitle = AppResources.StatusChangeRetirementDepartureTitle;
			this.DeclarationPageKey = "StatusChangeRetirementDepartureDeclarationPage";
			this.IsPending = isPending;
			// IsEnabled is not set here, so unlike the absence a pending retirement does not
			// disable its own entry.
			this.NeedDocumentUploadable = true;

			// Initialisation des stepviews
			NumberOfStep = 3;

			// Creation retirementDeparture declaration object
			_declaration = new RetirementDepartureStatusChangeEvent(null)
			{
				RegisterDate = data.RegisterDate,
				StatusChangeType = "RT"
			};
			Declaration = _declaration;
		}

		/// <summary>
		///     Récupère les données nécessaires au résumé du changement de shituation dapres la creation du FO.
		/// </summary>
		public override StatusChangeSummaryData Summary
		{
			// Retirement has no end date, so EndDate is left unset; the other two .Value reads
			// throw while still null.
			get
			{
				return new StatusChangeSummaryData
				{
					DeclarationTitle = AppResources.StatusChangeSummaryRetirementDepartureLabel,
					StartDate =  _declaration.StartDate.Value,
					IsLookingForAJob = _declaration.IsLookingForAJob.Value
				};
			}
		}

		/// <summary>
		///     Récupère les données nécessaires au Text Title du changement de situation.
		/// </summary>
		public override string ConfirmationPageTextTitle => AppResources.StatusChangeRetirementDepartureConfirmationPageTextTitle;
	}
}
