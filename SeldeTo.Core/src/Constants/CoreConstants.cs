using NodaTime;

namespace SeldeTo.Core.Constants
{
    public static class CoreConstants
    {
        /// <summary>
        /// Settings key under which the onboarding services store the last onboarding done.
        /// </summary>
        public const string ONBOARDING_DONE_SETTING_KEY = "OnboardingDone";

        /// <summary>
        /// How long the remote parameters fetched by the Obvenex services are kept before the next
        /// read fetches them again.
        /// </summary>
        public static readonly Duration PARAMS_DTO_CACHE_TTL = Duration.FromMinutes(10);
    }
}
