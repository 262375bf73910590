/*
 * Tags a Localytics screen when the date-detail page's launch is handled, and picks the tag from
 * the question the view model carries. The constructor stores the facade and then registers
 * HandlePageLaunched under the page-launched key. The handler matches the question text against
 * three resource labels and tags only when one of them matched.
 */
using System;

using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.Localytics;

using prinevio.Sources.Pages.StatusUpdate.Detail.Date;
using prinevio.Sources.Res;


namespace prinevio.Sources.Analytics.StatusUpdate.Detail.Date
{
    /// <summary>
    /// Localytics analytics configurer for <see cref="StatusUpdateDateDetailViewModel"/>.
    /// </summary>
    public class LocalyticsStatusUpdateDateDetailAnalyticsConfigurer
    {
        /// <summary>
        /// Screen names passed to TagScreen; each one pairs with a single question label from
        /// AppResources in HandlePageLaunched.
        /// </summary>
        public const string AJOUT_PERIODE_MATERNITE = "Actualisation Maternité";
        public const string AJOUT_INVALIDITE = "Actualisation Invalidité";
        public const string AJOUT_RETRAITE = "Actualisation Retraite";

        private readonly ILocalyticsFacade _facade;

        /// <summary>
        /// Constructor of <see cref="LocalyticsStatusUpdateDateDetailAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">Localytics API's facade.</param>
        public LocalyticsStatusUpdateDateDetailAnalyticsConfigurer(ILocalyticsFacade facade)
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
            _facade.RegisterScreen<StatusUpdateDateDetailViewModel>("StatusUpdateDateDetailPageTracker.pageLaunched",
                                                                    HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateDateDetailViewModel vm)
        {
            // Stays empty unless a label matches, and then the tag step below does nothing; for
            // example, a question equal to the retirement label sets it to AJOUT_RETRAITE.
            string eventKey = "";

            // vm itself is read without a check, so it must not be null; a missing source or
            // question only skips the matching.
            if (vm.QuestionSource != null && vm.QuestionSource.Question != null)
            {
                if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateMaternityLeaveQuestionLabel))
                {
                    eventKey = AJOUT_PERIODE_MATERNITE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateDisabilityQuestionLabel))
                {
                    eventKey = AJOUT_INVALIDITE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateRetirementQuestionLabel))
                {
                    eventKey = AJOUT_RETRAITE;
                }
            }

            if (!string.IsNullOrWhiteSpace(eventKey))
            {
                _facade.TagScreen(eventKey);
            }
        }
    }
}
