/*
 * Drives the compensation payments page. Init builds a loading view that runs LoadDataAction,
 * which refreshes the payments-and-debts model and turns its state into a loaded or error result.
 * On success the payments are grouped and flattened into one list, with the first item of each
 * group flagged. Page launch, going back, help popup outcomes and issue reports are all recorded
 * through the tracker.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using SeldeTo.Core.Model;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Services.Compensation;

namespace prinevio.Sources.Pages.Compensation.Payments
{
	public class CompensationPaymentsViewModel : PeViewModelBase
	{
		readonly CompensationPaymentsGroupProvider _groupProvider = new CompensationPaymentsGroupProvider();
		readonly ICompensationPopupService _popupService;
		readonly IPaymentsAndDebtsModel _paymentsAndDebts;

		public CompensationPaymentsViewModel(ISessionManager session, ICompensationPopupService popupService, ILoginNavigationService navigationService, IPaymentsAndDebtsModel paymentsAndDebts, CompensationPaymentsPageTracker tracker) : base(session, navigationService)
		{
			_popupService = popupService;
			_paymentsAndDebts = paymentsAndDebts;
			_tracker = tracker;
		}
		private readonly CompensationPaymentsPageTracker _tracker;

		public override void OnAppearing()
		{
			base.OnAppearing();
			_tracker.PageLaunched(this);
		}

		public void Init()
		{
			// Init must run before the page binds LoadingContext. The loading view starts already
			// in the LOADING state, and its report hook sends issue reports to the tracker.
			LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 1000, LoadingState.LOADING)
			{
				ReportAnIssueHook=LoadingViewReportAnIssueHook
			};

		}

		public Func<Task<LoadingViewNextState>> LoadDataAction
		{
			get{
				return async () => {

					// A model left unavailable or disabled is flagged dirty before Update is
					// awaited, so a previously failed model is asked to refresh again.
					if (_paymentsAndDebts.IsUnavailable() || _paymentsAndDebts.IsDisabled())
					{
						_paymentsAndDebts.IsDirty = true;
					}
					await _paymentsAndDebts.Update();

					// Disabled is checked first and is final, offering neither retry nor report.
					// Unavailable or uninitialised data gives a retryable, reportable error
					// instead.
					if (_paymentsAndDebts.IsDisabled())
					{
						return new LoadingViewNextState(LoadingState.ERROR)
						{
							ErrorMessageTitle = AppResources.CompensationServiceDisabledTitle,
							ErrorMessageDetail = AppResources.CompensationServiceDisabledMessage,
							CanRetryOnError = false,
							CanSendReportError = false
						};
					}
					if (_paymentsAndDebts.IsUnavailable() || !_paymentsAndDebts.IsInitialized())
					{
						return new LoadingViewNextState(LoadingState.ERROR)
						{
							ErrorMessageTitle = AppResources.CompensationServiceUnavailableTitle,
							ErrorMessageDetail = AppResources.CompensationServiceUnavailableMessage,
							CanRetryOnError = true,
							CanSendReportError = true
						};
					}
					else
					{
						// Grouping runs before LOADED is returned, so GroupedPayments is filled
						// when the list appears.
						UpdateGroupedResults();
						return new LoadingViewNextState(LoadingState.LOADED)
						{
							ErrorMessageTitle = null,
							ErrorMessageDetail = null,
							CanRetryOnError = false,
							CanSendReportError = true
						};
					}
				};
			}
		}

		public List<PaymentsData> Payments
		{
			get
			{
				// Gives an empty list rather than null when the model has no data.
				if (_paymentsAndDebts.Data is null)
				{
					return new List<PaymentsData>();
				}
				return _paymentsAndDebts.Data.Payments;
			}
		}

		ExclusiveCommand _withholdingTaxHelpCommand;
		public ExclusiveCommand WithholdingTaxHelpCommand =>
			_withholdingTaxHelpCommand ?? (_withholdingTaxHelpCommand = new ExclusiveCommand<PaymentsData>(async (pdata) => {
				_tracker.HelpButtonClicked(this);
				var result = await _popupService.ShowWithholdingTaxHelpPopup(pdata);
				// Popup results other than these two are neither tracked nor navigated.
				switch (result)
				{
				case WithholdingTaxHelpResult.Closed:
					_tracker.TaxRateHelpPopupClosed(this);
					break;
				case WithholdingTaxHelpResult.GoToAttestationRequested:
					_tracker.NavigatedToAttestationsPageFromPopup(this);
					await NavigationService.NavigateTo("AttestationsListPage", true, false);
					break;
				}

			}, "default"));

		public List<PaymentsData> GroupedPayments { get; private set; }

		public void UpdateGroupedResults()
		{
			// Because Payments substitutes an empty list for missing data, the else branch only
			// runs when the model's own payment list is null.
			if (Payments is not null)
			{
				// LINQ group by keeps groups in order of each key's first appearance and keeps
				// items in their original order. For example, keys A, B, A give group A with the
				// first and third payments, then group B with the second.
				var paymentsGrouped = from payment in Payments
									group payment by _groupProvider.GetGroup(payment)
									into paymentGroup
									select new NormeZo.Utils.Linq.Grouping<string, PaymentsData>(paymentGroup.Key, paymentGroup);

				ObservableCollection<NormeZo.Utils.Linq.Grouping<string, PaymentsData>> PaymentsGrouped = new System.Collections.ObjectModel.ObservableCollection<NormeZo.Utils.Linq.Grouping<string, PaymentsData>>(paymentsGrouped);
				var payments = new List<PaymentsData>();
				foreach (NormeZo.Utils.Linq.Grouping<string, PaymentsData> grouping in PaymentsGrouped)
				{
					// A group always holds at least one payment, so FirstOrDefault yields a real
					// item here. Flagging it marks a section start within the flat list.
					grouping.FirstOrDefault().IsFirstItemSection = true;
					payments.AddRange(grouping);
				}

				GroupedPayments = payments;
			}
			else
			{
				GroupedPayments = null;
			}
			// Raised in both branches so bound views pick up the new list or null.
			RaisePropertyChanged(() => GroupedPayments);
		}

		public override Task GoBack()
		{
			// The back click is tracked before navigation is delegated to the base class.
			_tracker.GoBackButtonClicked(this);
			return base.GoBack();
		}

		ILoadingViewViewModel _loadingVm;
		public ILoadingViewViewModel LoadingContext
		{
			get
			{
				return _loadingVm;
			}
			set
			{
				// Only a different instance replaces the context and raises a change notification.
				if (_loadingVm != value)
				{
					_loadingVm = value;
					RaisePropertyChanged(() => LoadingContext);
				}
			}
		}

		private void LoadingViewReportAnIssueHook()
		{
			_tracker.ReportAnIssueClicked(this);
		}
	}
}
