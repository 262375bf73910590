/*
 * Wraps another IEnrichedActualizationService, serving declaration and job-search referential
 * reads from the cache and passing every save straight through. Each save awaits the wrapped
 * service first and then drops cached declaration entries, so the next GetDeclaration goes back to
 * the wrapped service. Ending the user session clears all three key prefixes.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NormeZo.Cache;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization
{
    public class CachedEnrichedActualizationService : SessionAwareCachedService, IEnrichedActualizationService
    {
        /// <summary>
        /// Reads use these bare constants as keys, so invalidating by the same string as a prefix
        /// removes those entries too.
        /// </summary>
        internal const string GET_DECLARATION_CACHE_KEY = "GetDeclaration";
        internal const string GET_MY_JOB_SEARCH_REFERENTIAL_CACHE_KEY = "GetJobSearchReferential";
        internal const string GET_PDF_CACHE_KEY = "GetPdfUrl";

        private readonly IEnrichedActualizationService _baseService;

        public CachedEnrichedActualizationService(
            IEnrichedActualizationService baseService,
            ICache cache,
            IMessenger messenger)
            : base(cache, messenger)
        {
            this._baseService = baseService;
        }

        /// <summary>
        /// Clearing all three prefixes keeps data cached during one session from being served in
        /// the next.
        /// </summary>
        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            InvalidateKeysWithPrefix(GET_DECLARATION_CACHE_KEY);
            InvalidateKeysWithPrefix(GET_MY_JOB_SEARCH_REFERENTIAL_CACHE_KEY);
            InvalidateKeysWithPrefix(GET_PDF_CACHE_KEY);
        }

        public async Task<IEnrichedActualizationDeclaration> SaveMyActivities(IMyActivitiesStatement statement, IDacUser user, bool isValidated)
        {
            var declaration = await _baseService.SaveMyActivities(statement, user, isValidated);
            // Invalidation runs only after the awaited save returns; if the save throws, the
            // cached declaration is left as it was.
            InvalidateKeysWithPrefix(GET_DECLARATION_CACHE_KEY);
            return declaration;
        }

        public async Task<IEnrichedActualizationDeclaration> SaveJobSearch(IMyJobSearchStatement statement, bool isValidated)
        {
            var declaration = await _baseService.SaveJobSearch(statement, isValidated);
            // Same order as SaveMyActivities: save first, then drop the cached declaration so the
            // next read reflects the saved statement.
            InvalidateKeysWithPrefix(GET_DECLARATION_CACHE_KEY);
            return declaration;
        }

        public async Task<IEnrichedActualizationDeclaration> SaveOtherActions(IMyOtherActionsStatement statement)
        {
            var declaration = await _baseService.SaveOtherActions(statement);
            InvalidateKeysWithPrefix(GET_DECLARATION_CACHE_KEY);
            return declaration;
        }

        public async Task<IEnrichedActualizationDeclaration> SaveSpecialSituations(ITrainingAndInternshipStatement trainingAndInternshipStatement, ISickAndBirthStatement sickAndBirthStatement, IDisabilityAndRetirementStatement disabilityAndRetirementStatement, bool isValidated)
        {
            var declaration = await _baseService.SaveSpecialSituations(trainingAndInternshipStatement, sickAndBirthStatement, disabilityAndRetirementStatement, isValidated);
            InvalidateKeysWithPrefix(GET_DECLARATION_CACHE_KEY);
            return declaration;
        }

        public async Task<IEnrichedActualizationDeclaration> SaveMaintainRegistration(IMaintainRegistrationStatement statement, bool isValidated)
        {
            var declaration = await _baseService.SaveMaintainRegistration(statement, isValidated);
            InvalidateKeysWithPrefix(GET_DECLARATION_CACHE_KEY);
            return declaration;
        }

        public Task<IEnrichedActualizationDeclaration> GetDeclaration()
        {
            // The lambda defers the call to the wrapped service, so ResolveAsyncCache decides
            // whether it runs.
            return ResolveAsyncCache($"{GET_DECLARATION_CACHE_KEY}", () => _baseService.GetDeclaration());
        }

        public Task<IDacMyJobSearchReferential> GetMyJobSearchReferential(bool isUserEligibleToDacLight)

        {
            // When the flag is true, the call bypasses the cache entirely. Only the false variant
            // is stored, and the key does not include the flag. This keeps a light referential
            // from being returned to a caller that passes false, or the reverse.
            if (isUserEligibleToDacLight)
            {
                return _baseService.GetMyJobSearchReferential(isUserEligibleToDacLight);

            }

            return ResolveAsyncCache($"{GET_MY_JOB_SEARCH_REFERENTIAL_CACHE_KEY}", () =>
                _baseService.GetMyJobSearchReferential(isUserEligibleToDacLight));
        }
    }
}
