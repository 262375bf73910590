/*
 * Holds the data for an absence status change. The constructor fills labels, titles and popup
 * texts from AppResources, and copies the already-taken absence days and the register date from
 * the DTO. It then builds an AbsenceStatusChangeEvent with type "IN" and stores it as the base
 * Declaration. Summary later reads the dates and the job-seeking flag back from that same event,
 * after the declaration pages have filled it in.
 */
using prinevio.Sources.Res;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange.Dto;


namespace prinevio.Sources.Model.StatusChange.Data.Impl
{
	public class AbsenceStatusChangeData : AbstractStatusChangeData
	{

		/// <summary>
		/// A typed reference to the object also stored in the base Declaration. It lets Summary
		/// read absence-specific fields without a cast.
		/// </summary>
		private readonly AbsenceStatusChangeEvent _declaration;

		/// <summary>
		///     Constructor for new StatusChange.
		/// </summary>
		public AbsenceStatusChangeData(bool isPending, StatusChangeDto data) : base()
		{
			// Initialisation du FO
			this.ListItemLabel = AppResources.StatusChangeAbsenceLabel;
			this.PageTitle = AppResources.StatusChangeAbsenceTitle;
			// The page key the declaration flow opens for this status change.
			this.DeclarationPageKey = "StatusChangeAbsenceIntroductionPage";
			this.IsPending = isPending;
			// IsEnabled is always the inverse of isPending at construction, so a pending absence
			// makes the entry disabled.
			this.IsEnabled = !isPending;
			this.NeedDocumentUploadable = false;
			this.DisabledPopupTitle = AppResources.StatusChangeAbsenceAlreadyDeclaredDisabledPopupTitle;
			this.DisabledPopupMessageWithMoreThanOnePending = AppResources.StatusChangeAbsenceAlreadyDeclaredWithMoreThanOneDisabledPopupMessage;
			this.DisabledPopupMessageWithOnlyOnePending = AppResources.StatusChangeAbsenceAlreadyDeclaredOnlyOneDisabledPopupMessage;
			this.DisabledPopupButton = AppResources.StatusChangeAbsenceAlreadyDeclaredDisabledPopupButton;
			this.SummaryConfirmationPopupTitle = AppResources.StatusChangeSummaryConfirmationPopupPopupTitle;
			this.SummaryConfirmationPopupMessage = AppResources.StatusChangeSummaryConfirmationPopupMessage;
			this.SummaryConfirmationPopupButtonOk = AppResources.StatusChangeSummaryConfirmationPopupOkButton;
			this.SummaryConfirmationPopupButtonCancel = AppResources.StatusChangeSummaryConfirmationPopupCancelButton;

			// Initialisation des stepviews
			NumberOfStep = 4;

			// Chargement des données
			NbDayAbsenceAlreadyTaken = data.NbDayAbsenceAlreadyTaken;

			// Creation absence declaration object
			_declaration = new AbsenceStatusChangeEvent(null)
			{
				RegisterDate = data.RegisterDate,
				StatusChangeType = "IN"
			};
			Declaration = _declaration;
		}

		/// <summary>
		///     Récupère les données nécessaires au résumé du changement de shituation dapres la creation du FO.
		/// </summary>
		public override StatusChangeSummaryData Summary
		{
			get
			{
				// StartDate, EndDate and IsLookingForAJob are all read through .Value, so each
				// must be set before Summary is read. Unlike the maternity leave summary, EndDate
				// is always read here.
				return new StatusChangeSummaryData
				{
					DeclarationTitle = AppResources.StatusChangeSummaryAbsenceLabel,
					StartDate =  _declaration.StartDate.Value,
					EndDate = _declaration.EndDate.Value,
					IsLookingForAJob = _declaration.IsLookingForAJob.Value
				};
			}
		}

		/// <summary>
		///     Récupère les données nécessaires au Text Title du changement de situation.
		/// </summary>
		public override string ConfirmationPageTextTitle => AppResources.StatusChangeAbsenceConfirmationPageTextTitle;
	}
}
