/*
 * Loads the profile of a user who signs in with a user id, password and post code. One login call
 * to the status-update service returns both identity and status-update data. The login outcome is
 * stored in AuthResult first. Only when the returned status is 0 are the user info and then the
 * status info filled in and OK returned; otherwise ERROR is returned. Each loader writes all its
 * fields first and then raises a single property-changed notification.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.User.Constants;
using prinevio.Sources.Model.User.Data;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.StatusUpdate.Brasabex;
using prinevio.Sources.Services.StatusUpdate.Brasabex.Dto;
using prinevio.Sources.Services.StatusUpdate.Brasabex.Enum;

namespace prinevio.Sources.Model.User
{
/// <summary>
/// This class handle the user who use brasabex to login in the application. Its only allow the user to use the actualisatioin and get basic user info
/// not all the user informations are available and can be calculated using typology information
/// </summary>
    public class BrasabexUser : PeUser, IBrasabexUser
    {
        private readonly IBrasabexStatusUpdateService _apiService;

        /// <summary>
        /// Backing field for AuthResult; writes go through the property so bound views are
        /// notified.
        /// </summary>
        private BrasabexLoginResult _loginStatus;

        public ILoginCredentials Credentials { get; }

        public string ServiceCode { get; private set; }

        public BrasabexLoginResult AuthResult
        {
            get => _loginStatus;
            set
            {
                _loginStatus = value;
                OnPropertyChanged(nameof(AuthResult));
            }
        }

        public BrasabexUser(IBrasabexStatusUpdateService apiService, ILoginCredentials credentials)
        {
            _apiService = apiService;
            Credentials = credentials;
        }

        protected override async Task<UserRefreshResult> InternalLoadUserData()
        {
            var loginDto = await _apiService.LoginForStatusUpdate(Credentials.UserId, Credentials.Password, Credentials.PostCode);

            // Set before the status check so a failed or blocked login still exposes its state and
            // blocking duration; a null response leaves AuthResult null.
            AuthResult = BrasabexLoginResult.FromDto(loginDto);
            if (loginDto != null && loginDto.Status == 0)
            {
                LoadUserInfo(loginDto, Credentials);
                LoadStatusInfo(loginDto);
                return UserRefreshResult.OK;
            }
            else
            {
                return UserRefreshResult.ERROR;
            }
        }

        /// <summary>
        /// Set StatusInfo from Login result
        /// </summary>
        /// <param name="loginDto"></param>
        private void LoadStatusInfo(BrasabexStatusUpdateLoginDto loginDto)
        {
            // Code -1 and any value not listed both map to UNKNOW.
            switch (loginDto.StatusUpdateState)
            {
                case -1: StatusInfo.StatusUpdateState = StatusUpdateState.UNKNOW;
                    break;
                case 5: StatusInfo.StatusUpdateState = StatusUpdateState.IMPOSSIBLE;
                    break;
                case 0: StatusInfo.StatusUpdateState = StatusUpdateState.OPEN;
                    break;
                case 4: StatusInfo.StatusUpdateState = StatusUpdateState.CLOSE;
                    break;
                case 2: StatusInfo.StatusUpdateState = StatusUpdateState.PROCESS;
                    break;
                case 1: StatusInfo.StatusUpdateState = StatusUpdateState.UPDATE;
                    break;
                case 3: StatusInfo.StatusUpdateState = StatusUpdateState.DONE;
                    break;
                default:
                    StatusInfo.StatusUpdateState = StatusUpdateState.UNKNOW;
                    break;
            }

            // The dates are copied as received, whatever the state turned out to be.
            StatusInfo.StatusUpdateDate = loginDto.StatusUpdateDate;
            StatusInfo.ExpiryDate = loginDto.ExpiryDate;
            OnPropertyChanged(nameof(StatusInfo));
        }

        /// <summary>
        /// Set the UserInfo from Login result
        /// </summary>
        /// <param name="loginDto"></param>
        /// <param name="credentials"></param>
        private void LoadUserInfo(BrasabexStatusUpdateLoginDto loginDto, ILoginCredentials credentials)
        {
            _userInfo.Name = loginDto.Name;
            switch (loginDto.Civility)
            {
                case 1: _userInfo.Civility = Gender.MALE;
                    break;
                case 2: _userInfo.Civility = Gender.FEMALE;
                    break;
                default:
                    _userInfo.Civility = Gender.UNKNOWN;
                    break;
            }

            _userInfo.FirstName = loginDto.FirstName;
            ServiceCode = loginDto.Service;
            // Exact, case-sensitive string comparison, so a null or differently cased service code
            // gives false.
            _userInfo.IsPeriodicShowbizWorker = loginDto.Service == "IS";
            _userInfo.IndemnifyCategory = loginDto.IndemnifyCategory;
            // The identifier comes from the credentials the user typed, not from the login
            // response.
            _userInfo.Rsin = credentials.UserId;
            // Typology and user type are fixed, not read from the response. The code DE1 is the
            // one UserTypeMapper maps to DE_REGISTERED, so IsRegisteredUser is true for these
            // users.
            _userInfo.TypologyCode = UserConstants.USER_TYPOLOGY_DE_REGISTERED;
            _userInfo.TypologyLabel = "DE inscrit";
            _userInfo.UserType = UserType.DE_REGISTERED;

            // Raised once after every field is written, so listeners never see a half-filled
            // profile.
            OnPropertyChanged(nameof(UserInfo));
        }
    }
}
