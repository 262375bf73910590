using System.Collections.Immutable;
using System.Threading.Tasks;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Attestations.List
{
	/// <summary>
	/// Certificate list: the catalogue of the model (without the situation certificate for Mayotte
	/// users) and a tap that opens the page matching the certificate kind.
	/// </summary>
	public class AttestationsListViewModel : PeViewModelBase
	{
		private readonly AttestationsListPageTracker _tracker;
		private readonly IAttestations _model;
		private ExclusiveCommand<AttestationData> _getAttestationCommand;

		public AttestationsListViewModel(ISessionManager session, ILoginNavigationService navigationService, AttestationsListPageTracker tracker, IAttestations model) : base(session, navigationService)
		{
			_tracker = tracker;
			_model = model;
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
			_tracker.PageLaunched(this);
		}

		public ImmutableList<AttestationData> AttestationsList => _model.GetAttestationsList(IsUserFromMayotte);

		public bool IsUserFromMayotte => Session.IsSessionValid() && Session.CurrentUser?.UserInfo != null && Session.CurrentUser.UserInfo.IsFromMayotte();

		public ExclusiveCommand<AttestationData> GetAttestationCommand => _getAttestationCommand ?? (_getAttestationCommand = new ExclusiveCommand<AttestationData>(async (attestation) =>
		{
			if (attestation == null)
			{
				return;
			}

			_tracker.AttestationClicked(this, attestation.AttestationType);
			await NavigationService.NavigateTo(PageKeyOf(attestation.AttestationType), true, false, attestation);
		}));

		/// <summary>
		/// Payment and compensation period certificates ask for a period, the withholding tax one
		/// for a year; the others are requested as they are.
		/// </summary>
		private static string PageKeyOf(AttestationType type)
		{
			switch (type)
			{
				case AttestationType.PAYMENT:
				case AttestationType.LAST_PAYMENT:
				case AttestationType.COMPENSATION_PERIOD:
					return "AttestationsWithPeriodPage";
				case AttestationType.WITHHOLDING_TAX:
					return "AttestationsWithholdingTaxPage";
				default:
					return "AttestationsSimplePage";
			}
		}

		public override Task GoBack()
		{
			_tracker.GoBackButtonClicked(this);
			return base.GoBack();
		}
	}
}
