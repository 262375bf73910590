/*
 * Tags a Localytics screen when the time-period detail page's launch is handled, and picks the tag
 * from the question the view model carries. The constructor stores the facade and then registers
 * HandlePageLaunched under the page-launched key. The handler checks the question against the
 * internship and sick-leave labels and tags only on a match.
 */
using System;

using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.Localytics;

using prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod;
using prinevio.Sources.Res;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.TimePeriod
{
    /// <summary>
    /// Localytics analytics configurer for <see cref="StatusUpdateTimePeriodDetailViewModel"/>.
    /// </summary>
    public class LocalyticsStatusUpdateTimePeriodDetailAnalyticsConfigurer
    {
        /// <summary>
        /// Screen names passed to TagScreen, one for each question label tested in
        /// HandlePageLaunched.
        /// </summary>
        public const string AJOUT_PERIODE_STAGE = "Actualisation Stage";
        public const string AJOUT_MALADIE = "Actualisation Maladie";

        private readonly ILocalyticsFacade _facade;

        /// <summary>
        /// Constructor of <see cref="LocalyticsStatusUpdateTimePeriodDetailAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">Localytics API's facade.</param>
        public LocalyticsStatusUpdateTimePeriodDetailAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must follow the assignment above, because registration goes through _facade.
            Initialize();
        }

        /// <summary>
        /// Initialize service.
        /// </summary>
        private void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateTimePeriodDetailViewModel>("StatusUpdateTimePeriodDetailPageTracker.pageLaunched",
                                                                          HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateTimePeriodDetailViewModel vm)
        {
            // Stays empty when neither label matches, so nothing is tagged; a question equal to
            // the internship label sets it to AJOUT_PERIODE_STAGE.
            string eventKey = "";

            if (vm.QuestionSource != null && vm.QuestionSource.Question != null)
            {
                if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateInternshipPeriodQuestionLabel))
                {
                    eventKey = AJOUT_PERIODE_STAGE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateSickLeaveQuestionLabel))
                {
                    eventKey = AJOUT_MALADIE;
                }
            }

            if (!string.IsNullOrWhiteSpace(eventKey))
            {
                _facade.TagScreen(eventKey);
            }
        }
    }
}
