/*
 * Backs the allocation-request section of a compensation detail screen. It reads an allocation
 * request and a compensation model and turns their status, decision and end-of-rights consent data
 * into icon names, labels and flags for binding, and it exposes a consent command and an upload
 * command. The constructor subscribes to PropertyChanged on the allocation and upload models and
 * Cleanup unsubscribes, so Cleanup must run when the view model is discarded. A "Data" or "Status"
 * change on the allocation re-raises the bound properties through UpdateScreen, while a
 * ContextList change on the upload model refreshes only the uploadable-document flag. Init sets
 * the consent loading state to LOADED, and the consent command then moves it through LOADING to
 * LOADED or ERROR.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Analytics.OpenUrlInApp;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.FlowStates;
using NormeZo.DI;
using NormeZo.Localization;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;
using NormeZo.Utils;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.Compensation.Detail.AllocationRequest
{
	public class CompensationAllocationRequestViewModel
		: PeViewModelBase
	{
		readonly IAllocationRequest _allocation;
		readonly ICompensation _compensation;
		readonly CompensationDetailPageTracker _tracker;
		readonly ILocalizationResxProvider _resxProvider;
		readonly IUploadFlowStateManager _uploadFlowStateManager;
		readonly IUploadModel _uploadModel;
		
		readonly ILogger Logger = Log.ForContext<CompensationAllocationRequestViewModel>();
		
		ExclusiveCommand _goToUploadCommand;
		ExclusiveCommand _sendConsentCommand;

		CompensationDetailViewModel _parentVm;
		/// <summary>
		/// Holds the enum's default value until Init or the consent command assigns it.
		/// </summary>
		LoadingState _currentConsentLoadingState;

		
		public CompensationAllocationRequestViewModel(
			ISessionManager session
			, ILoginNavigationService navigationService
			, IAllocationRequest allocation
			, ICompensation compensation
			, ILocalizationResxProvider resxProvider
			, CompensationDetailPageTracker tracker
			, OpenUrlTracker urlTracker
			, IUploadFlowStateManager uploadFlowStateManager
			, IUploadModel uploadModel
		) : base(
			session
			, navigationService
		)
		{
			_allocation = allocation;
			_compensation = compensation;
			_resxProvider = resxProvider;
			_tracker = tracker;
			_uploadFlowStateManager = uploadFlowStateManager;
			_uploadModel = uploadModel;

			// Both handlers are detached in Cleanup; while attached, the models hold a reference
			// to this instance and keep calling it.
			_allocation.PropertyChanged += AllocationRequestPropertyChanged;
			_uploadModel.PropertyChanged += UploadModelPropertyChanged;
		}

		public override void Cleanup()
		{
			base.Cleanup();
			_allocation.PropertyChanged -= AllocationRequestPropertyChanged;
			_uploadModel.PropertyChanged -= UploadModelPropertyChanged;
		}

		/// <summary>
		/// Resolved from the container on first access and then cached, so later reads return that
		/// same instance.
		/// </summary>
		public CompensationDetailViewModel ParentVm
			=> _parentVm ?? (_parentVm = DependencyResolver.Current.Resolve<CompensationDetailViewModel>());
		
		/// <summary>
		/// The setter raises notifications only when the value changes, so calling Init again while
		/// the state is LOADED raises nothing.
		/// </summary>
		public void Init()
		{
			CurrentConsentLoadingState = LoadingState.LOADED;
		}
		
		/// <summary>
		/// None of these derived properties is stored, so raising them is how the view picks up new
		/// allocation Data or Status. AllocationRequestNeedDocumentUploadable is refreshed
		/// separately by UploadModelPropertyChanged.
		/// </summary>
		public void UpdateScreen()
		{
			RaisePropertyChanged(() => AllocationRequestIcon);
			RaisePropertyChanged(() => AllocationRequestStatusState);
			RaisePropertyChanged(() => AllocationRequestContent);
			RaisePropertyChanged(() => AllocationRequestContentComplementary);
			RaisePropertyChanged(() => HasAllocationRequest);
			RaisePropertyChanged(() => IsAllocationRequestNoInfos);
			RaisePropertyChanged(() => IsAllocationRequestServiceOpen);
			RaisePropertyChanged(() => IsAllocationRequestServiceAvailable);
			RaisePropertyChanged(() => HasAllocationDecision);
			RaisePropertyChanged(() => HasAllocationDecisionRejected);
			RaisePropertyChanged(() => HasAllocationDecisionAccepted);
			RaisePropertyChanged(() => AllocationDecisionRejectedReason);
			RaisePropertyChanged(() => AllocationDecisionAcceptedDetailLabel);
			RaisePropertyChanged(() => AllocationDecisionDailyCompensation);
			RaisePropertyChanged(() => HasAllocationExtensionDuration);
			RaisePropertyChanged(() => AllocationRequestEndOfRightConsentAcceptedContentSubTitle);
			RaisePropertyChanged(() => HasConsentAccepted);
			RaisePropertyChanged(() => HasConsentAsked);
			RaisePropertyChanged(() => CurrentConsentLoadingState);
			RaisePropertyChanged(() => IsErrorConsentAsked);
			RaisePropertyChanged(() => AllocationRequestEndOfRightConsentAskedContentSubTitle);
			RaisePropertyChanged(nameof(FullRateDegressiveCompensation));
		}

		void AllocationRequestPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Matched by literal property name; every other allocation property change is ignored.
			if (e.PropertyName == "Data" || e.PropertyName == "Status")
			{
				UpdateScreen();
			}
		}

		void UploadModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only ContextList matters here because the uploadable flag searches that list.
			if (e.PropertyName.Equals(nameof(_uploadModel.ContextList)))
				RaisePropertyChanged(() => AllocationRequestNeedDocumentUploadable);
		}

		/// <summary>
		/// Statuses share icons in pairs: WAIT and PROCESS give treatment, the two attachment
		/// statuses give waiting, the two done statuses give processed, and WITHOUT_RESULT and
		/// NOT_APPLICABLE give nothing. Any other status, such as NOT_DISPLAY, as well as null Data
		/// or an unavailable request, falls through to the no-information icon.
		/// </summary>
		public string AllocationRequestIcon
		{
			get
			{
				if (_allocation.IsAvailable())
				{
					if (_allocation.Data != null)
					{
						switch (_allocation.Data.Status)
						{
							case AllocationRequestStatus.WAIT: return "compensation_allocation_request_treatment.png";
							case AllocationRequestStatus.PROCESS: return "compensation_allocation_request_treatment.png";
							case AllocationRequestStatus.WAIT_ATTACHEMENT: return "compensation_allocation_request_waiting.png";
							case AllocationRequestStatus.RECOVERY_ATTACHEMENT: return "compensation_allocation_request_waiting.png";
							case AllocationRequestStatus.DONE: return "compensation_allocation_request_processed.png";
							case AllocationRequestStatus.DONE_TEMPORARILY: return "compensation_allocation_request_processed.png";
							case AllocationRequestStatus.WITHOUT_RESULT: return "compensation_allocation_request_nothing.png";
							case AllocationRequestStatus.NOT_APPLICABLE: return "compensation_allocation_request_nothing.png";
						}
					}
				}

				return "compensation_allocation_request_no_information.png";
			}
		}

		/// <summary>
		/// Needs a non-empty LibelleStatus as well as available Data.
		/// </summary>
		public bool HasAllocationRequest
		{
			get
			{
				return _allocation.IsAvailable()
					   && _allocation.Data != null
					   && !string.IsNullOrEmpty(_allocation.Data.LibelleStatus);
			}
		}

		/// <summary>
		/// Separates an open, available service that has no labelled request from a service that is
		/// closed or unavailable.
		/// </summary>
		public bool IsAllocationRequestNoInfos => !HasAllocationRequest && IsAllocationRequestServiceOpen && IsAllocationRequestServiceAvailable;

		/// <summary>
		/// The resource key is built from the status's integer value, so a status whose value is 3
		/// looks up AllocationRequestStatus3Label. ResourceManager.GetString returns null when no
		/// such key exists.
		/// </summary>
		public string AllocationRequestStatusState
		{
			get
			{
				return _allocation.IsAvailable() && _allocation.Data != null && _allocation.Data.Status != AllocationRequestStatus.NOT_DISPLAY
						   ? _resxProvider.ResourceManager.GetString($"AllocationRequestStatus{(int)_allocation.Data.Status}Label")
						   : string.Empty;
			}
		}

		/// <summary>
		/// The creation date uses a fixed dd/MM/yyyy pattern with zero-padded day and month, and
		/// the status label is lowercased with the current culture.
		/// </summary>
		public string AllocationRequestContent =>
			HasAllocationContent
				? string.Format(AppResources.CompensationAllocationRequestContentLabel,
					_allocation.Data.DateCreation.ToString("dd/MM/yyyy"),
					_allocation.Data.LibelleStatus.ToLower()
				)
				: string.Empty;

		/// <summary>
		/// The same condition AllocationRequestStatusState uses: an available request with Data
		/// whose status is not NOT_DISPLAY.
		/// </summary>
		bool HasAllocationContent
		{
			get
			{
				return _allocation.IsAvailable() && _allocation.Data != null && _allocation.Data.Status != AllocationRequestStatus.NOT_DISPLAY;
			}
		}

		public string AllocationRequestContentComplementary
		{
			get
			{
				return HasAllocationContent
						   ? _allocation.Data.ContentComplementary
						   : string.Empty;
			}
		}

		/// <summary>
		/// False only when the request is disabled and not available at the same time.
		/// </summary>
		public bool IsAllocationRequestServiceOpen => !_allocation.IsDisabled() || _allocation.IsAvailable();

		public bool IsAllocationRequestServiceAvailable => !_allocation.IsUnavailableBecauseConfig() && !_allocation.IsUnavailable();
		
		/// <summary>
		/// When the compensation or its Data is null, the lifted comparison with 0 is false rather
		/// than throwing.
		/// </summary>
		public bool HasAllocationExtensionDuration => HasAllocationDecisionAccepted && _compensation?.Data?.AllocationExtensionDurationSenior > 0;

		public bool HasRemainingExtensionDuration => _compensation?.Data?.RemainingExtensionDurationSenior > 0 || _compensation?.Data?.RemainingExtensionDaysSpent > 0;

		/// <summary>
		/// With 10 remaining senior days and 4 spent days, the result is the remaining message for
		/// 10, a space, then the spent message for 4. With only spent days it is just the spent
		/// message, and with neither count above 0 it is empty.
		/// </summary>
		public string RemainingExtensionDurationMessage 
		{ 
			get
			{
				if (_compensation?.Data == null)
					return "";

				var message = string.Empty;

				if (_compensation.Data.RemainingExtensionDurationSenior > 0)
					message = ParameterizedStringFormater.Format(AppResources.RemainingExtensionDurationMessage, _compensation.Data.RemainingExtensionDurationSenior);

				if (_compensation.Data.RemainingExtensionDaysSpent > 0)
				{
					if (!string.IsNullOrWhiteSpace(message))
						message += " ";

					message += ParameterizedStringFormater.Format(AppResources.RemainingExtensionSpentMessage, _compensation.Data.RemainingExtensionDaysSpent);
				}

				return message;
			}
		}

		/// <summary>
		/// Reads Data directly, without the IsAvailable check used by the status properties, and
		/// treats NO_DECISION like a missing decision.
		/// </summary>
		public bool HasAllocationDecision
			=> _allocation.Data != null
			&& _allocation.Data.Decision != null
			&& _allocation.Data.Decision.AllocationDecisionStatus != AllocationDecisionStatus.NO_DECISION;

		/// <summary>
		/// Both flags go through HasAllocationDecision first, so Decision is non-null whenever they
		/// compare its status.
		/// </summary>
		public bool HasAllocationDecisionRejected => HasAllocationDecision && _allocation.Data.Decision.AllocationDecisionStatus == AllocationDecisionStatus.REJECTED;
		
		public bool HasAllocationDecisionAccepted  => HasAllocationDecision && _allocation.Data.Decision.AllocationDecisionStatus == AllocationDecisionStatus.ACCEPTED;

		public string AllocationDecisionRejectedReason
		{
			get
			{
				return
					HasAllocationDecisionRejected
						? _allocation.Data.Decision.AllocationRequestRejectedReason
						: string.Empty;
			}
		}

		public string AllocationDecisionAcceptedDetailLabel => GetAllocationDecisionLabel();

		/// <summary>
		/// Picks one of three labels in order. A compensation end date other than DateTime.MinValue
		/// gives the end-date label. Otherwise a degressive decision gives the first day plus full-
		/// and reduced-rate durations, e.g. 100 and 200 days, each formatted by
		/// GetDaysDurationString. Otherwise the general label gives the first day and total
		/// duration. Returns empty without a valid session, a current user or a decision.
		/// </summary>
		string GetAllocationDecisionLabel()
		{
			if (!Session.IsSessionValid() || Session.CurrentUser == null || _allocation?.Data?.Decision == null)
			{
				return string.Empty;
			}

			var decision = _allocation.Data.Decision;
            
			if (decision.AllocationRequestCompensationEnd != DateTime.MinValue)
			{
				return string.Format(
					AppResources.AllocationRequestDecisionAcceptedIsDetailLabel,
					_allocation.Data.Decision.AllocationRequestCompensationEnd
				);
			}
            
			// Relies on FullRateDegressiveCompensation being non-null whenever this flag is true.
			if (decision.HasFullRateDegressiveCompensation)
			{
				return string.Format(
					AppResources.AllocationRequestDecisionAcceptedDegressiveDetailLabel,
					decision.AllocationRequestFirstDayCompensation,
					GetDaysDurationString(decision.FullRateDegressiveCompensation.FullRateDuration),
					GetDaysDurationString(decision.FullRateDegressiveCompensation.ReducedRateDuration)
				);
			}

			return string.Format(
				AppResources.AllocationRequestDecisionAcceptedRgDetailLabel,
				_allocation.Data.Decision.AllocationRequestFirstDayCompensation,
				GetDaysDurationString(decision.AllocationRequestCompensationDuration)
			);
		}

		/// <summary>
		/// Wraps a day count in the shared day-duration template used by both decision labels.
		/// </summary>
		string GetDaysDurationString(int days)
		{
			return ParameterizedStringFormater.Format(AppResources.AllocationRequestDecisionAcceptedRgDetailDayLabel, days); 
		}

		public string AllocationDecisionDailyCompensation => GetDailyAllocation(_allocation.Data?.Decision);

		/// <summary>
		/// The argument is dereferenced only after HasAllocationDecisionAccepted has proven
		/// Decision non-null, so a null argument yields an empty string.
		/// </summary>
		string GetDailyAllocation(AllocationDecisionData data)
		{
			if (HasAllocationDecisionAccepted)
			{
				return string.Format(AppResources.AllocationRequestDecisionAcceptedAmountLabel, data.AllocationRequestDailyCompensation);
			}

			return string.Empty;
		}

		/// <summary>
		/// Null when Data or Decision is missing, so bindings must handle three states.
		/// </summary>
		public bool? IsDegressiveCompensation => _allocation.Data?.Decision?.IsCompensationDegressive;

		public FullRateDegressiveCompensation FullRateDegressiveCompensation => _allocation.Data?.Decision?.FullRateDegressiveCompensation;

		/// <summary>
		/// Gates both the context refresh in UpdateUploadContextIfNeeded and the uploadable flag,
		/// so neither touches the upload model when it is unavailable.
		/// </summary>
		bool NeedCheckIfNeedDocumentUploadable =>
			_allocation.NeedCheckIfNeedDocumentUploadable
			&& _uploadModel.IsAvailable();

		/// <summary>
		/// Looks for a context with code "7", the same code GoToUploadCommand starts the upload
		/// flow with; a null ContextList gives false.
		/// </summary>
		public bool AllocationRequestNeedDocumentUploadable
		{
			get =>
				NeedCheckIfNeedDocumentUploadable
				&&  _uploadModel.ContextList?.FirstOrDefault(x => x.Code.Equals("7")) != null;
		}

		/// <summary>
		/// UNKNOWN stands in whenever there is no end-of-rights data.
		/// </summary>
		public EndOfRightsShowbizWorkerConsentStatus ConsentStatus => _allocation.Data?.EndOfRightsShowbizWorkerData == null ? EndOfRightsShowbizWorkerConsentStatus.UNKNOWN : _allocation.Data.EndOfRightsShowbizWorkerData.ConsentStatus;

		/// <summary>
		/// Consent is reported only for requests whose eligibility code is NOT_ELIGIBLE; otherwise
		/// the result is false whatever the consent status. HasConsentAsked applies the same gate,
		/// and because each compares against a different status, the two cannot both be true.
		/// </summary>
		public bool HasConsentAccepted
		{
			get
			{
				if (_allocation.Data?.EndOfRightsShowbizWorkerData != null)
				{
					if (_allocation.Data?.EligibilityCodeToAllocationRequest == AllocationRequestEligibilityStatus.NOT_ELIGIBLE)
					{
						return ConsentStatus == EndOfRightsShowbizWorkerConsentStatus.ACCEPTED;
					}
				}
				return false;
			}
		}

		public bool HasConsentAsked
		{
			get
			{
				if (_allocation.Data?.EndOfRightsShowbizWorkerData != null)
				{
					if (_allocation.Data?.EligibilityCodeToAllocationRequest == AllocationRequestEligibilityStatus.NOT_ELIGIBLE)
					{
						return ConsentStatus == EndOfRightsShowbizWorkerConsentStatus.ASKED;
					}
				}
				return false;
			}
		}
		
		/// <summary>
		/// default(DateTime) equals DateTime.MinValue, so a consent date left unset, or one set to
		/// MaxValue, produces an empty subtitle.
		/// </summary>
		public string AllocationRequestEndOfRightConsentAcceptedContentSubTitle
		{
			get
			{
				if (_allocation.Data?.EndOfRightsShowbizWorkerData != null)
				{
					if (_allocation.Data.EndOfRightsShowbizWorkerData.DateOfConsent != default(DateTime)
					    && _allocation.Data.EndOfRightsShowbizWorkerData.DateOfConsent > DateTime.MinValue
					    && _allocation.Data.EndOfRightsShowbizWorkerData.DateOfConsent < DateTime.MaxValue)
					{
						return string.Format(AppResources.AllocationRequestEndOfRightConsentAcceptedContentSubTitle, _allocation.Data.EndOfRightsShowbizWorkerData.DateOfConsent);
					}
				}
				return string.Empty;
			}
		}
		
		/// <summary>
		/// The upcoming wording is chosen only for a real AnniversaryDate that is not before
		/// DateTime.Now in local time. A missing, unset or past date falls back to the passed
		/// wording, so this subtitle is never empty.
		/// </summary>
		public string AllocationRequestEndOfRightConsentAskedContentSubTitle
		{
			get
			{
				if (_allocation.Data?.EndOfRightsShowbizWorkerData != null)
				{
					if (_allocation.Data.EndOfRightsShowbizWorkerData.AnniversaryDate != default(DateTime)
					    && _allocation.Data.EndOfRightsShowbizWorkerData.AnniversaryDate > DateTime.MinValue
					    && _allocation.Data.EndOfRightsShowbizWorkerData.AnniversaryDate < DateTime.MaxValue
					    && _allocation.Data.EndOfRightsShowbizWorkerData.AnniversaryDate >= DateTime.Now)
					{
						return AppResources.AllocationRequestEndOfRightConsentAskedContentSubTitle;
					}
				}

				return AppResources.AllocationRequestEndOfRightConsentPassedAskedContentSubTitle;
			}
		}

		public bool IsErrorConsentAsked => CurrentConsentLoadingState == LoadingState.ERROR;

		public LoadingState CurrentConsentLoadingState
		{
			get => _currentConsentLoadingState;
			set
			{
				// Both notifications go out only on an actual change, which keeps
				// IsErrorConsentAsked in step with the state.
				if (_currentConsentLoadingState != value)
				{
					_currentConsentLoadingState = value;
					RaisePropertyChanged(() => CurrentConsentLoadingState);
					RaisePropertyChanged(() => IsErrorConsentAsked);
				}
			}
		}

		/// <summary>
		/// Errors from UpdateContexts are logged and swallowed, so callers always complete
		/// normally. If the refresh raises a ContextList change, UploadModelPropertyChanged
		/// refreshes the uploadable flag.
		/// </summary>
		public async Task UpdateUploadContextIfNeeded()
		{
			if (NeedCheckIfNeedDocumentUploadable)
			{
				try
				{
					await _uploadModel.UpdateContexts();
				}
				catch (Exception e)
				{
					Logger.Error("CompensationViewModel->_uploadModel.UpdateContexts : ERROR message={0}", e.Message);
				}
			}
		}
		
		public ExclusiveCommand SendConsentCommand
		{
			get
			{
				// Built once and reused. LOADING is set before the tracking call and the request,
				// so a failure in either lands in the catch and sets ERROR.
				return _sendConsentCommand ?? (_sendConsentCommand = new ExclusiveCommand(async () =>
				{
					try
					{
						CurrentConsentLoadingState = LoadingState.LOADING;
						ParentVm.Tracker.SetOriginConsentClicked(ParentVm);
						// The request runs through the time-constrained executor with the value
						// 1000 and a default cancellation token; any exception it throws skips the
						// success steps below.
						await TaskExecutors.Current.TimeConstrained.Execute(
							async () => await _allocation.SetConsentOrigin(),
							1000,
							default(System.Threading.CancellationToken));
						CurrentConsentLoadingState = LoadingState.LOADED;
						// UpdateScreen runs only after success, so the consent flags and subtitles
						// reflect the updated allocation.
						UpdateScreen();
					}
					catch (Exception)
					{
						Logger.Info("CompensationViewModel->SendConsentCommand : _allocation.SetConsentOrigin() failed");
						CurrentConsentLoadingState = LoadingState.ERROR;
					}
				}, "default"));
			}
		}

		public ExclusiveCommand GoToUploadCommand
		{
			get
			{
				// Only OperationCanceledException is handled here; any other failure from the
				// tracker or from starting the flow leaves the command.
				return _goToUploadCommand ?? (_goToUploadCommand = new ExclusiveCommand(async () =>
				{
					try
					{
						_tracker.UploadButtonClicked(ParentVm);

						// Starts the upload flow preset to context "7", which matches the code
						// AllocationRequestNeedDocumentUploadable searches for.
						await _uploadFlowStateManager.Start(new UploadFlowData()
						{
							DocumentTypeSelection = UploadDocumentTypeSelection.WithContext("7")
						}, null);
					}
					catch (OperationCanceledException)
					{
						Logger.Info("CompensationViewModel->GoToUploadCommand : _uploadFlowStateManager.Start() was cancelled by user");
					}
				}, "default"));
			}
		}
	}
}
