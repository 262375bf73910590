/*
 * Starts the status-update flow for the current user and navigates to its first page.
 * StartStatusUpdateFlow does nothing without a valid session, then picks the Dac flow when the
 * configuration manager allows it, else the older flow. The Dac flow loads declaration data inside
 * a cancellable modal action and picks its page from StatusUpdateState afterwards; the older flow
 * either starts a new declaration or opens consultation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.JobProfile;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using SeldeTo.Core.ActionsManager;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public class StatusUpdateFlowManager : IStatusUpdateFlowManager
    {
        static readonly ILogger Logger = Log.ForContext<StatusUpdateFlowManager>();

        readonly ISessionManager _session;
        readonly IStatusUpdateConfigurationManager _statusUpdateConfigManager;
        readonly IUserStatusDeclarationModel _userStatusDeclarationModel;
        readonly IEnrichedActualizationModel _enrichedActualizationModel;
        readonly ILoginNavigationService _navigationService;
        readonly IModalActionsManager _modalActionsManager;
        readonly IJobProfileManager _jobProfileManager;

        #region Init
        public StatusUpdateFlowManager(ISessionManager session,
                                       IStatusUpdateConfigurationManager statusUpdateConfigManager,
                                       IUserStatusDeclarationModel userStatusDeclarationModel,
                                       IEnrichedActualizationModel enrichedActualizationModel,
                                       ILoginNavigationService navigationService,
                                       IModalActionsManager modalActionsManager,
                                       IJobProfileManager jobProfileManager)
        {
            _session = session;
            _statusUpdateConfigManager = statusUpdateConfigManager;
            _userStatusDeclarationModel = userStatusDeclarationModel;
            _enrichedActualizationModel = enrichedActualizationModel;
            _navigationService = navigationService;
            _modalActionsManager = modalActionsManager;
            _jobProfileManager = jobProfileManager;
        }
        #endregion

        /// <summary>
        /// Returns false only when the user cancels loading, in which case nothing is navigated;
        /// otherwise it navigates and returns true.
        /// </summary>
        async Task<bool> StartDacActualizationFlow()
        {
            try
            {
                await _modalActionsManager.ExecuteModalAction(async () =>
            {
                // The declaration load starts before the state check so it runs alongside the
                // referential load when both are needed; a DONE state only needs the declaration.
                var statusTask = _enrichedActualizationModel.LoadDeclaration();
                if (_session.CurrentUser.StatusInfo.StatusUpdateState == StatusUpdateState.DONE)
                {
                    await statusTask;
                }
                else
                {
                    // The user's Dac light eligibility is passed on to the referential load.
                    var refTask = _enrichedActualizationModel.LoadMyJobSearchReferential(_statusUpdateConfigManager.IsUserEligibleToDacLight());
                    await Task.WhenAll(statusTask, refTask);
                }
            }, AppResources.Loading);
            }
            catch (OperationCanceledException)
            {
                Logger.Info("EnrichedActualizationModel->LoadDeclaration canceled by user");
                return false;
            }

            _jobProfileManager.LoadJobProfileIfNeeded();

            // State is read after loading: DONE opens the consultation page, DAC_DRAFT resumes the
            // steps page, and any other state starts from the legal information page.
            switch (_session.CurrentUser.StatusInfo.StatusUpdateState)
            {
                case StatusUpdateState.DONE:
                    await _navigationService.NavigateTo("DacConsultationDeclarationPage", true);
                    break;
                case StatusUpdateState.DAC_DRAFT:
                    await _navigationService.NavigateTo("EnrichedActualizationStepsPage", true);
                    break;
                default:
                    await _navigationService.NavigateTo("EnrichedActualizationLegalInformationsPage", true);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Only an OPEN state starts a fresh declaration and goes to editing; every other state
        /// shows the consultation page. Always returns true.
        /// </summary>
        async Task<bool> StartOldStatusUpdateActualizationFlow()
        {
            if (_session.CurrentUser.StatusInfo.StatusUpdateState == StatusUpdateState.OPEN)
            {
                _userStatusDeclarationModel.NewDeclaration();
                await BeginEdit();
            }
            else
            {
                await _navigationService.NavigateTo("StatusUpdateConsultationPage", true);
            }

            return true;
        }

        public async Task<bool> StartStatusUpdateFlow()
        {
            if (!_session.IsSessionValid())
            {
                return false;
            }

            return _statusUpdateConfigManager.CanStartDacFlow()
                ? await StartDacActualizationFlow()
                : await StartOldStatusUpdateActualizationFlow();
        }

        /// <summary>
        /// Entry page for editing a declaration, also used by the older flow right after
        /// NewDeclaration.
        /// </summary>
        public Task BeginEdit()
        {
            return _navigationService.NavigateTo("StatusUpdateLegalInformationPage", true);
        }
    }
}
