/*
 * Shows the job profile modal at most once per declaration period. LoadJobProfileIfNeeded clears
 * the cached profile and, when the stored period differs from the current declaration's start
 * date, hands a fetch to the task executor. Later, DisplayJobProfileScreenIfNeeded shows the modal
 * if an active profile has arrived, then records the current period in settings. Both steps share
 * _jobProfile and the settings key, so load must come before display. Since the fetch runs through
 * the executor, display may still find no profile.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.JobProfile;
using Plugin.Settings.Abstractions;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;

namespace prinevio.Sources.Model.JobProfile
{
    public class JobProfileManager : IJobProfileManager
    {
        /// <summary>
        /// Settings key holding the string form of the declaration start date for which the screen
        /// was last handled.
        /// </summary>
        public const string LAST_DISPLAY_DATE_OF_JOB_PROFILE_PAGE = "last_display_date_of_job_profile_page";

        private static readonly ILogger Logger = Log.ForContext<JobProfileManager>();

        private readonly ILoginNavigationService _navigationService;
        private readonly IJobProfileService _jobProfileService;
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;
        private readonly IDacMyJobSearchCategoriesPageTracker _tracker;
        private readonly ITaskExecutor _taskExecutor;
        private readonly ISettings _settings;

        /// <summary>
        /// Null until a fetch succeeds; cleared on every LoadJobProfileIfNeeded.
        /// </summary>
        private JobProfileData _jobProfile;

        public JobProfileManager(ILoginNavigationService navigationService,
                                 IJobProfileService jobProfileService,
                                 IEnrichedActualizationModel enrichedActualizationModel,
            IDacMyJobSearchCategoriesPageTracker tracker,
                                 ITaskExecutor taskExecutor,
                                 ISettings settings
        )
        {
            _navigationService = navigationService;
            _jobProfileService = jobProfileService;
            _enrichedActualizationModel = enrichedActualizationModel;
            _tracker = tracker;
            _taskExecutor = taskExecutor;
            _settings = settings;
        }

        public void LoadJobProfileIfNeeded()
        {
            // Cleared first so a profile loaded for an earlier period cannot be shown when no load
            // is due.
            _jobProfile = null;
            if (ShouldDisplayJobProfileScreenForCurrentActualizationMonth())
            {
                LoadJobProfile();
            }
        }

        public void DisplayJobProfileScreenIfNeeded()
        {
            if (ShouldDisplayJobProfileScreenForCurrentActualizationMonth())
            {
                DisplayJobProfileScreen();
            }
        }

        private bool ShouldDisplayJobProfileScreenForCurrentActualizationMonth()
        {
            var lastDate = _settings.GetValueOrDefault<string>(LAST_DISPLAY_DATE_OF_JOB_PROFILE_PAGE, null);
            var currentDate = _enrichedActualizationModel.CurrentDeclaration.DeclarationPeriodStartDate;

            // Compares strings. When nothing is stored, lastDate is null and never equals the date
            // string, so the screen is due.
            return lastDate != currentDate.ToString();
        }

        private void LoadJobProfile()
        {
            _taskExecutor.Execute(async () =>
            {
                try
                {
                    _jobProfile = await RequestJobProfileService();
                }
                catch (Exception e)
                {
                    // Failures other than the web-service case are only logged; _jobProfile stays
                    // null.
                    Logger.Debug("Error while getting job profile : ", e);
                }
            });
        }

        private async Task<JobProfileData> RequestJobProfileService()
        {
            try
            {
                return await _jobProfileService.GetJobProfiles();
            }
            catch (WebServiceException e)
            {
                Logger.Info("JobProfileManager -> RequestJobProfileService : WebServiceException with status code {0} ignored", e.StatusCode);
                return null; // job profile is not mandatory, in case of exception we don't stop the initialization
            }
        }

        private void DisplayJobProfileScreen()
        {
            try
            {
                // A missing or inactive profile shows nothing, but the finally block still records
                // the period, so the screen is not offered again in that period.
                if (_jobProfile != null && _jobProfile.IsJobProfileActive)
                {
                    DisplayScreen(_jobProfile);
                }
            }
            catch (Exception e)
            {
                Logger.Debug("Error while presenting job profile : ", e);
            }
            finally
            {
                WriteCurrentActualizationMonthInSettings();
            }
        }

        private void DisplayScreen(JobProfileData jobProfile)
        {
            // Navigation and tracking run in that order inside this callback.
            MainThread.Invoke(async () =>
            {
                await _navigationService.NavigateToModal("JobProfilePage", true, jobProfile);
                TrackPage(jobProfile);
            });
        }

        private void TrackPage(JobProfileData jobProfile)
        {
            // Counts labels across all sections: sections with 2 and 3 labels give 5.
            var jobProfileCount = jobProfile.JobProfileSections.Sum(section => section.Labels.Count);
            _tracker.UpdateJobProfileCount(jobProfileCount);
        }

        private void WriteCurrentActualizationMonthInSettings()
        {
            // Writes the same string form that the comparison in
            // ShouldDisplayJobProfileScreenForCurrentActualizationMonth reads back.
            _settings.AddOrUpdateValue(LAST_DISPLAY_DATE_OF_JOB_PROFILE_PAGE, _enrichedActualizationModel.CurrentDeclaration.DeclarationPeriodStartDate.ToString());
        }
    }
}
