/*
 * Loads a VALTEREN user's profile and status-update state from four services and maps them onto
 * the inherited UserInfo and StatusInfo. InternalLoadUserData calls the services in a fixed order.
 * Typology comes first, because the user type it sets decides whether situations and
 * file-beneficiary data are fetched; civil state follows, then the two Load methods fill the
 * model. Missing required data and exceptions end the load with ERROR rather than propagating.
 * RefreshStatusInfo later rereads only the situations to update the status.
 */
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.CivilState;
using prinevio.Sources.Services.CivilState.Dto;
using prinevio.Sources.Services.FileBeneficiary;
using prinevio.Sources.Services.FileBeneficiary.Dto;
using prinevio.Sources.Services.Situations;
using prinevio.Sources.Services.Situations.Dto;
using prinevio.Sources.Services.UserTypology;
using prinevio.Sources.Services.UserTypology.Dto;
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.User
{
    public class ValterenUser : PeUser, IValterenUser
    {
        private static readonly NormeZo.LoggerFacade.ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<ValterenUser>();

        private readonly IUserTypologyService _userTypologyService;

        private readonly ICivilStateService _civilStateService;

        private readonly ISituationsService _situationsService;

        private readonly IFileBeneficiaryService _fileBeneficiaryService;

        /// <summary>
        /// Maps the typology code to a UserType, with UNKNOWN passed as the fallback.
        /// </summary>
        private readonly UserTypeMapper _userTypeMapper;

        public ValterenUser(IUserTypologyService userTypologyService, ICivilStateService civilStateService, ISituationsService situationsService, IFileBeneficiaryService fileBeneficiaryService, string uniqueId)
        {
            _userTypologyService = userTypologyService;
            _civilStateService = civilStateService;
            _situationsService = situationsService;
            _fileBeneficiaryService = fileBeneficiaryService;
            _userTypeMapper = new UserTypeMapper();

            // Only the unique id is known at construction; everything else waits for the first
            // refresh.
            UserInfo.UniqueId = uniqueId;
        }

        protected override async Task<UserRefreshResult> InternalLoadUserData()
        {
            try
            {
                // User typology
                UserTypologyResponseDto userTypologyResponse = await _userTypologyService.GetUserTypology();
                // Without a typology the user type cannot be set, so no other service is called.
                if (null == userTypologyResponse)
                {
                    Logger.Error("ValterenUser->InternalLoadUserData User with null userTypologyDto");
                    return UserRefreshResult.ERROR;
                }

                _userInfo.TypologyCode = userTypologyResponse.Code;
                _userInfo.TypologyLabel = userTypologyResponse.Label;
                // The user type set here drives every later branch through IsRegisteredUser,
                // IsRemovedUser and IsCandidate.
                _userInfo.UserType = _userTypeMapper.ToOrDefault(userTypologyResponse.Code, UserType.UNKNOWN);
                _userInfo.IsEligibleToEnrichedActualization = userTypologyResponse.IsEligibleToEnrichedActualization;
                _userInfo.IsEligibleToDacLight = userTypologyResponse.IsEligibleToDacLight;

                SituationsDto situations = null;
                // Situations are requested only for registered, removed and candidate users; for
                // other types they stay null, and LoadUserInfo and LoadStatusInfo fall back to
                // defaults.
                if (_userInfo.IsRegisteredUser() || _userInfo.IsRemovedUser() || _userInfo.IsCandidate())
                {
                    // get situations service
                    situations = await _situationsService.GetSituations(true);
                    _userInfo.UserCategory = RetrieveUserCategory(situations);

                    // Only a registered user must have register-situation data; removed users and
                    // candidates continue without it, with category UNKNOWN.
                    if (null == situations?.RegisterSituationDto && _userInfo.IsRegisteredUser())
                    {
                        // The typology fields already written are announced before returning, so
                        // bindings show the partial load.
                        OnPropertyChanged("UserInfo");
                        Logger.Error("ValterenUser->InternalLoadUserData User '{0}' with null situations or registerSituations ", _userInfo.TypologyCode);
                        return UserRefreshResult.ERROR;
                    }
                }

                // Civil state is required for every user type, including types that end up as
                // unmanaged.
                CivilStateDto civilState = await _civilStateService.GetCivilState();
                if (null == civilState)
                {
                    OnPropertyChanged("UserInfo");
                    Logger.Error("ValterenUser->InternalLoadUserData User '{0}' with null civilState", _userInfo.TypologyCode);
                    return UserRefreshResult.ERROR;
                }

                FileBeneficiaryDto fileBeneficiary = null;

                // File-beneficiary data is fetched for registered and removed users only;
                // candidates get an empty Rsin and AssedicCode.
                if (_userInfo.IsRegisteredUser() || _userInfo.IsRemovedUser())
                {
                    // get file beneficiary service
                    fileBeneficiary = await _fileBeneficiaryService.GetFileBeneficiary();
                }

                LoadUserInfo(situations, civilState, fileBeneficiary);
                LoadStatusInfo(situations);

                // Other user types load fully but report UNMANAGED_USER_TYPE, which PeUser.Refresh
                // logs the same way as OK.
                return _userInfo.IsRegisteredUser() || _userInfo.IsRemovedUser() || _userInfo.IsCandidate() ? UserRefreshResult.OK : UserRefreshResult.UNMANAGED_USER_TYPE;
            }
            catch (Exception e)
            {
                // Exceptions are turned into ERROR here, so PeUser.Refresh records the result
                // without entering its own catch.
                OnPropertyChanged("UserInfo");
                Logger.Error("ValterenUser->InternalLoadUserData Cannot load user data : {0} {1}", e.Message, e.StackTrace);
                return UserRefreshResult.ERROR;
            }
        }

        public async Task RefreshStatusInfo()
        {
            // Only StatusInfo is rebuilt; UserInfo keeps the values from the last full load. A
            // null situations result sets the state to UNKNOW.
            SituationsDto situations = await _situationsService.GetSituations(false);
            LoadStatusInfo(situations);
        }

        private void LoadStatusInfo(SituationsDto situations)
        {
            // The update date, expiry date and state are reset first, so a status code that does
            // not set them leaves defaults instead of older values.
            StatusInfo.StatusUpdateDate = new DateTime();
            StatusInfo.ExpiryDate = new DateTime();
            StatusInfo.StatusUpdateState = StatusUpdateState.UNKNOW;

            StatusUpdateSituationDto statusUpdateSituation = situations?.StatusUpdateSituationDto;
            if (null != statusUpdateSituation)
            {
                // Each status code maps to one StatusUpdateState. The open, modifiable and DAC
                // draft cases compute the expiry and period end from the current period, the
                // closed cases take the next period's start, and the processing, modifiable, DAC
                // draft and done cases take the last update date.
                switch (statusUpdateSituation.StatusCode)
                {
                    case "actualisation-eligible-periode":
                    case "actualisation-validee-eligible-periode":
                        StatusInfo.StatusUpdateState = StatusUpdateState.OPEN;
                        StatusInfo.ExpiryDate = GetExpiryDate(statusUpdateSituation.CurrentPeriod);
                        StatusInfo.CurrentPeriodEndDate = statusUpdateSituation.CurrentPeriod?.EndDate ?? new DateTime();
                        break;

                    case "actualisation-eligible-prochaine":
                    case "actualisation-hors-periode":
                        StatusInfo.StatusUpdateState = StatusUpdateState.CLOSE;

                        StatusInfo.StatusUpdateDate = statusUpdateSituation.NextPeriod?.StartDate ?? new DateTime();
                        break;

                    case "actualisation-encours-modifiable-periode":
                        StatusInfo.StatusUpdateState = StatusUpdateState.UPDATE;
                        StatusInfo.StatusUpdateDate = statusUpdateSituation.LastStatusUpdateDate;
                        StatusInfo.ExpiryDate = GetExpiryDate(statusUpdateSituation.CurrentPeriod);
                        StatusInfo.CurrentPeriodEndDate = statusUpdateSituation.CurrentPeriod?.EndDate ?? new DateTime();
                        break;

                    case "actualisation-encours-periode":
                        StatusInfo.StatusUpdateState = StatusUpdateState.PROCESS;
                        StatusInfo.StatusUpdateDate = statusUpdateSituation.LastStatusUpdateDate;
                        break;

                    case "actualisation-validee-eligible-prochaine":
                        StatusInfo.StatusUpdateState = StatusUpdateState.DONE;
                        StatusInfo.StatusUpdateDate = statusUpdateSituation.LastStatusUpdateDate;
                        break;

                    case "actualisation-validee-noneligible":
                    case "actualisation-noneligible":
                        StatusInfo.StatusUpdateState = StatusUpdateState.IMPOSSIBLE;
                        break;

                    //Dac
                    case "actualisation-enrichie-encours-periode":
                    case "actualisation-validee-enrichie-encours-periode":
                        StatusInfo.StatusUpdateState = StatusUpdateState.DAC_DRAFT;
                        StatusInfo.StatusUpdateDate = statusUpdateSituation.LastStatusUpdateDate;
                        StatusInfo.ExpiryDate = GetExpiryDate(statusUpdateSituation.CurrentPeriod);
                        StatusInfo.CurrentPeriodEndDate = statusUpdateSituation.CurrentPeriod?.EndDate ?? new DateTime();
                        break;

                    // Unrecognised codes give UNKNOW, which CannotConsultStatusUpdate treats like
                    // CLOSE and IMPOSSIBLE.
                    default:
                        StatusInfo.StatusUpdateState = StatusUpdateState.UNKNOW;
                        break;
                }
            }
            else
            {
                StatusInfo.StatusUpdateState = StatusUpdateState.UNKNOW;
            }

            OnPropertyChanged("StatusInfo");
        }


        private DateTime GetExpiryDate(SituationPeriodDto currentPeriod)
        {
            // A null period, or an end date equal to DateTime.MinValue or MaxValue, yields the
            // default DateTime.
            if (currentPeriod != null && currentPeriod.EndDate != new DateTime() && currentPeriod.EndDate > DateTime.MinValue && currentPeriod.EndDate < DateTime.MaxValue)
            {
                DateTime currentPeriodEndDate = currentPeriod.EndDate;
                DateTime currentPeriodEndDateMinusOneMonth = currentPeriodEndDate.AddMonths(-1);
                // The expiry is the last second of the month before the end date's month: an end
                // date of 15 March gives the last day of February at 23:59:59, which is the 28th
                // or 29th depending on the year.
                return new DateTime(currentPeriodEndDateMinusOneMonth.Year, currentPeriodEndDateMinusOneMonth.Month, DateTime.DaysInMonth(currentPeriodEndDateMinusOneMonth.Year, currentPeriodEndDateMinusOneMonth.Month), 23, 59, 59);
            }

            return new DateTime();
        }

        private void LoadUserInfo(SituationsDto situations, CivilStateDto civilState, FileBeneficiaryDto fileBeneficiary)
        {
            // The civil-state fields accept a null DTO: the names become null, civility UNKNOWN
            // and the birthdate the default DateTime.
            _userInfo.Name = civilState?.PatronymicName;
            _userInfo.Civility = MakeCivility(civilState?.CivilityCode);
            _userInfo.FirstName = civilState?.FirstName;
            _userInfo.Birthdate = civilState?.Birthdate ?? new DateTime();

            if (null != situations?.RegisterSituationDto)
            {
                _userInfo.IsPeriodicShowbizWorker = situations.RegisterSituationDto.IsPeriodicShowbizWorker;
                _userInfo.RegistrationDate = situations.RegisterSituationDto.RegisterDate;
                _userInfo.DraftDeadlineDate = situations.RegisterSituationDto.DraftDeadlineDate;
                _userInfo.RadiationDate = situations.RegisterSituationDto.RadiationDate;
                _userInfo.IndemnifyCategory = situations.RegisterSituationDto.Category;
            }
            else
            {
                // Without register data, the showbiz flag, the registration and draft deadline
                // dates and the category are set back to defaults.
                _userInfo.IsPeriodicShowbizWorker = false;
                _userInfo.RegistrationDate = new DateTime();
                _userInfo.DraftDeadlineDate = new DateTime();
                _userInfo.IndemnifyCategory = 0;
            }

            // Missing or whitespace-only values become an empty string, never null.
            _userInfo.Rsin = string.IsNullOrWhiteSpace(fileBeneficiary?.Rsin) ? string.Empty : fileBeneficiary?.Rsin;
            _userInfo.AssedicCode = string.IsNullOrWhiteSpace(fileBeneficiary?.AssedicCode) ? string.Empty : fileBeneficiary?.AssedicCode;

            OnPropertyChanged("UserInfo");
        }

        private Gender MakeCivility(string civilityCode)
        {
            // Two codes map to FEMALE and one to MALE; any other code, null included, gives
            // UNKNOWN.
            switch (civilityCode)
            {
                case "M.":
                    return Gender.MALE;
                case "Mme":
                case "Mlle":
                    return Gender.FEMALE;
                default:
                    return Gender.UNKNOWN;
            }
        }

        private UserCategory RetrieveUserCategory(SituationsDto situations)
        {
            // The category follows the showbiz flag: set gives ENTERTAINMENT_WORKER, clear gives
            // GENERAL_REGIME, and missing register data gives UNKNOWN.
            if (situations?.RegisterSituationDto == null)
            {
                return UserCategory.UNKNOWN;
            }

            return situations.RegisterSituationDto.IsPeriodicShowbizWorker ? UserCategory.ENTERTAINMENT_WORKER : UserCategory.GENERAL_REGIME;
        }
    }
}
