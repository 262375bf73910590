/*
 * Tags a Localytics screen when the launch of the status-update legal information page is handled,
 * but only when the view model reports events. The constructor stores the facade and then
 * registers HandlePageLaunched under the page-launched key. The handler then chooses between a
 * plain tag and a tag with a modify suffix, depending on whether an update is available.
 */
using SeldeTo.Analytics;
using SeldeTo.Analytics.Providers.Localytics;

using prinevio.Sources.Pages.StatusUpdate.LegalInformation;

namespace prinevio.Sources.Analytics.StatusUpdate.LegalInformation
{
    /// <summary>
    /// Localytics analytics configurer for <see cref="StatusUpdateLegalInformationViewModel"/>.
    /// </summary>
    public class LocalyticsStatusUpdateLegalInformationAnalyticsConfigurer
    {
        public const string MENTION_LEGALES_AVEC_EVENEMENT = "Actualisation 1/4 ";
        /// <summary>
        /// The trailing space of the base name keeps the words apart: the result is "Actualisation
        /// 1/4 Modifier".
        /// </summary>
        public const string MENTION_LEGALES_AVEC_EVENEMENT_MODIFICATION = MENTION_LEGALES_AVEC_EVENEMENT + "Modifier";

        private readonly ILocalyticsFacade _facade;

        /// <summary>
        /// Constructor of <see cref="LocalyticsStatusUpdateLegalInformationAnalyticsConfigurer"/>.
        /// </summary>
        /// <param name="facade">Localytics API's facade.</param>
        public LocalyticsStatusUpdateLegalInformationAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration reads _facade, so it has to run after the field is set.
            Initialize();
        }

        /// <summary>
        /// Initialize service.
        /// </summary>
        private void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateLegalInformationViewModel>("StatusUpdateLegalInformationPageTracker.pageLaunched",
                                                                          HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateLegalInformationViewModel vm)
        {
            // With IsWithEvents false, no tag is sent at all, whatever IsUpdateAvailable holds.
            if (vm.IsWithEvents)
            {
                if (vm.IsUpdateAvailable)
                {
                    _facade.TagScreen(MENTION_LEGALES_AVEC_EVENEMENT_MODIFICATION);
                }
                else
                {
                    _facade.TagScreen(MENTION_LEGALES_AVEC_EVENEMENT);
                }
            }
        }
    }
}
