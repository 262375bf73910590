/*
 * Decides after a declaration whether to open the suggestions screen.
 * PresentSuggestionsScreenIfNeeded rules out null and light declarations, then asks
 * AvailableSuggestions for a count. That method calls the suggestions service only when
 * registration is maintained and the app configuration has suggestions open. A positive count
 * opens the DacSuggestionsPage modal with that count and yields true. Any other outcome, including
 * an exception, yields false.
 */
using System;
using System.Threading.Tasks;
using Serilog;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Suggestions;

namespace prinevio.Sources.Model.EnrichedActualization.Suggestions
{
    public class SuggestionsManager : ISuggestionsManager
    {
        /// <summary>
        /// One static logger for the class, tagged with SuggestionsManager as its source context.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<SuggestionsManager>();

        private readonly IAppConfiguration _appConfiguration;
        private readonly ISuggestionsService _suggestionsService;
        private readonly ILoginNavigationService _navigationService;

        public SuggestionsManager(IAppConfiguration appConfiguration, ILoginNavigationService navigationService, ISuggestionsService suggestionsService)
        {
            _appConfiguration = appConfiguration;
            _navigationService = navigationService;
            _suggestionsService = suggestionsService;
        }

        public async Task<bool> PresentSuggestionsScreenIfNeeded(IEnrichedActualizationDeclaration declaration)
        {
            if (declaration == null || declaration.IsDacLight)
            {
                return false;
            }

            try
            {
                var availableSuggestions = await AvailableSuggestions(declaration);
                if (availableSuggestions > 0)
                {
                    // Example: a maintained registration, suggestions open and a count of 3 opens
                    // the modal with 3 as its parameter and returns true. A count of 0 or below
                    // opens nothing.
                    await _navigationService.NavigateToModal("DacSuggestionsPage", true, availableSuggestions);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Failures in counting or navigation are logged at debug level only, and the
                // method falls through to false, so callers never see the exception.
                Logger.Debug("Error in checking suggestions: " + e);
            }

            return false;
        }

        internal async Task<int> AvailableSuggestions(IEnrichedActualizationDeclaration declaration)
        {
            // Because of the short-circuit, the configuration is read only for a maintained
            // registration, and the service is called only when both checks pass. Otherwise the
            // count is 0.
            if (IsRegistrationMaintained(declaration) && IsDacSuggestionsOpen())
            {
                return await _suggestionsService.CountSuggestions();
            }

            return 0;
        }

        private bool IsRegistrationMaintained(IEnrichedActualizationDeclaration declaration)
        {
            return declaration != null && declaration.RegistrationState == RegistrationState.MAINTAINED;
        }

        private bool IsDacSuggestionsOpen()
        {
            return _appConfiguration.IsSuggestionsOpen;
        }
    }
}
