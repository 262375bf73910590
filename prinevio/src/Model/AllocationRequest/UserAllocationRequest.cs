/*
 * Keeps the user's allocation request data up to date. A state manager, given this instance as its
 * controller, drives the refreshes. GetDriverStatus reports whether an update can run, and
 * UpdateData fetches the allocation, plus eligibility and consent for registered periodic showbiz
 * workers, before replacing Data. SetConsentOrigin records consent through the service and then
 * patches the local consent state instead of reloading it. Data raises PropertyChanged only when a
 * different instance is assigned.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Exceptions;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Allocation;
using prinevio.Sources.Services.Allocation.Dto;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.AllocationRequest
{
    public class UserAllocationRequest : PeUpdatableModelBase<ModelStatus>, IUpdatableModelController<ModelStatus>, IAllocationRequest
    {
        private static ILogger Logger = Log.ForContext<UserAllocationRequest>();
        
        private readonly UpdatableModelStateManager _stateManager;
        private readonly IAllocationService _allocationService;
        private readonly IAppConfigurationManager _configurationManager;
        private readonly ISessionManager _session;
        private AllocationRequestData _data;

        public UserAllocationRequest(IAppConfigurationManager configurationManager, IAllocationService allocService, ISessionManager session)
        {
            _configurationManager = configurationManager;
            _allocationService = allocService;
            _session = session;
            _stateManager = new UpdatableModelStateManager(this, configurationManager);
        }

        /// <summary>
        /// This delegates to the state manager, which holds this instance as its controller.
        /// </summary>
        internal override Task AsyncUpdate()
        {
            return _stateManager.Update();
        }

        public UpdatableModelDriverStatus GetDriverStatus()
        {
            // A closed allocation request takes priority over session state.
            if (!_configurationManager.IsAllocationRequestOpen)
            {
                return UpdatableModelDriverStatus.DISABLED;
            }
            
            // An invalid session yields NO_INFO rather than DISABLED.
            if(!_session.IsSessionValid())
            {
                return UpdatableModelDriverStatus.NO_INFO;
            }
            
            return _configurationManager.IsAllocationRequestOpen ? UpdatableModelDriverStatus.OK : UpdatableModelDriverStatus.DISABLED;
        }

        public async Task UpdateData(ModelStatus nextStatus)
        {
            // On NO_INFO no service is called and the previous Data is kept.
            if (nextStatus == ModelStatus.NO_INFO)
            {
                return;
            }

            var dto = await _allocationService.GetAllocation();
            
            // A null allocation result is raised as an UpdateDataException, and Data keeps its
            // previous value.
            if (dto == null)
            {
                throw new UpdateDataException("UserAllocationRequest->UpdateData ws error: dto null");
            }

            AllocationRequestReviewConsentDto consentDto = null;
            AllocationRequestEligibilityDto eligibilityDto = null;
            // For other users both extra DTOs stay null, which gives UNKNOWN eligibility and no
            // end-of-rights data.
            if (!IsUserRegisteredPeriodicWorker(_session.CurrentUser?.UserInfo))
            {
                Logger.Debug("AllocationRequestReviewconsent -> User not connected or user is not IS. => No Info");
            }
            else
            {
                try
                {
                    eligibilityDto = await _allocationService.GetEligibility();
                    // Consent is fetched only for NOT_ELIGIBLE users, the only case in which
                    // HasEndOfRightConsent can be true.
                    if (eligibilityDto != null && eligibilityDto.EligibilityCode == (int) AllocationRequestEligibilityStatus.NOT_ELIGIBLE)
                    {
                        consentDto = await _allocationService.GetConsentStatus();
                        if (consentDto == null)
                        {
                            Logger.Debug("_allocationService.GetConsentStatus() -> review consent is null");
                        }
                    }
                    else
                    {
                        Logger.Debug("_allocationService.GetEligibility() -> No Eligible data or User Eligible to Express compensation => NO_INFO");
                    }
                }
                catch (Exception ex)
                {
                    // Failures here are only logged. Data is still rebuilt from the allocation,
                    // keeping any eligibility already fetched before the failure.
                    Logger.Debug("AllocationRequestReviewconsent -> An error occured while trying to get end of rights data for showbiz workers => No Info", ex);
                }
            }
            // Setting Data through the property notifies listeners whenever a new instance is
            // built.
            Data = AllocationRequestData.FromDto(dto, eligibilityDto, consentDto);
        }

        public async Task SetConsentOrigin()
        {
            // The service is called even when there is no local consent data to update.
            var consentOriginDto = await _allocationService.SetConsentOrigin();
            
            // The consent is marked ACCEPTED locally with the date returned by the service,
            // without reloading. nameof yields only "EndOfRightsShowbizWorkerData".
            if (Data?.EndOfRightsShowbizWorkerData != null)
            {
                Data.EndOfRightsShowbizWorkerData.ConsentStatus = EndOfRightsShowbizWorkerConsentStatus.ACCEPTED;
                Data.EndOfRightsShowbizWorkerData.DateOfConsent = consentOriginDto.DateOfConsent;
                OnPropertyChanged(nameof(Data.EndOfRightsShowbizWorkerData));
            }
        }
        
        private bool IsUserRegisteredPeriodicWorker(PeUserInfo userInfo)
        {
            if (userInfo == null)
            {
                return false;
            }
            
            return userInfo.IsPeriodicShowbizWorker && userInfo.IsRegisteredUser();
        }

        /// <summary>
        /// This exposes the base Status to the state manager through the controller interface.
        /// </summary>
        ModelStatus IUpdatableModelController<ModelStatus>.Status
        {
            get => Status;
            set => Status = value;
        }
               
        public AllocationRequestData Data
        {
            get => _data;
            set
            {
                // AllocationRequestData defines no equality of its own, so this compares
                // references, and reassigning the same instance raises no notification.
                if (Data == value)
                    return;
                _data = value;
                OnPropertyChanged();
            }
        }
        
        public bool NeedCheckIfNeedDocumentUploadable
        {
            get
            {
                // This is true only when the model is available and the request is waiting for, or
                // recovering, attachments.
                return this.IsAvailable() && Data != null && (Data.Status == AllocationRequestStatus.WAIT_ATTACHEMENT || Data.Status == AllocationRequestStatus.RECOVERY_ATTACHEMENT);
            }
        }
    }
}
