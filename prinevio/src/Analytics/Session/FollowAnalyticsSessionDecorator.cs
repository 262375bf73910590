using System;
using System.Threading.Tasks;
using Autofac;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Analytics.Login.Valteren.Utils;

namespace prinevio.Sources.Analytics.Session
{
    /// <summary>
    /// Follow Analytics logs session informations thanks to custom attributes like userCategory, userPopulation ...
    /// </summary>
    public class FollowAnalyticsSessionDecorator : IStartable
    {
        /// <summary>
        /// Source of the current user and of the change and expiry events that trigger attribute
        /// updates.
        /// </summary>
        private readonly ISessionManager _sessionManager;
        private readonly IFollowAnalyticsFacade _followAnalytics;

        /// <summary>
        /// Last values sent to Follow Analytics; null until the first update, so the first update
        /// always sends every attribute.
        /// </summary>
        private string _category;
        private string _population;
        private string _typology;
        private string _assedicCode;
        private string _isEligibleToEnrichedActualization;
        private string _isEligibleToDacLight;

        /// <summary>
        /// When true, attribute updates run on a thread-pool thread instead of the caller's thread.
        /// </summary>
        public bool DoNotRunOnMainThread { get; set; } = true;

        /// <summary>
        /// Constructs a FollowAnalyticsSessionDecorator.
        /// </summary>
        /// <param name="sessionManager"></param>
        /// <param name="followAnalytics"></param>
        public FollowAnalyticsSessionDecorator(ISessionManager sessionManager, IFollowAnalyticsFacade followAnalytics)
        {
            _followAnalytics = followAnalytics;
            _sessionManager = sessionManager;
        }

        /// <summary>
        /// Initialize handling
        /// </summary>
        public async void Start()
        {
            // Subscribe before the first update so a change made during it is not missed.
            _sessionManager.UserDataChanged += OnUserLoginChanged;
            _sessionManager.SessionExpired += OnSessionExpired;
            // Pushes the attributes of a user already signed in at startup; a null user sends
            // "N/A" values.
            await UpdateCustomAttributesAsync(_sessionManager.CurrentUser);
        }

        /// <summary>
        /// async void because it is an event handler; an exception thrown here cannot be caught by
        /// the caller.
        /// </summary>
        private async void OnUserLoginChanged(IPeUser user)
        {
            await UpdateCustomAttributesAsync(user);
        }

        private async void OnSessionExpired()
        {
            // An expired session is treated as having no user, so every attribute becomes "N/A" or
            // its equivalent.
            await UpdateCustomAttributesAsync(null);
        }

        private Task UpdateCustomAttributesAsync(IPeUser user)
        {
            if (DoNotRunOnMainThread)
            {
                // Runs the update on the thread pool; concurrent updates are not synchronized with
                // each other.
                return Task.Run(async () =>
                {
                    await UpdateCustomAttributes(user);
                });
            }
            else
            {
                return UpdateCustomAttributes(user);
            }
        }


        /// <summary>
        /// Runs no asynchronous work itself, so when called directly it completes before returning.
        /// </summary>
        private async Task UpdateCustomAttributes(IPeUser user)
        {
            // All values are computed first; each one falls back to "N/A" when the user or its
            // info is missing.
            var category = GetCategory(user);
            var typology = GetTypology(user);
            var population = GetPopulation(user);
            var assedicCode = GetAssedicCode(user);
            var isEligibleToEnrichedActualization = GetIsEligibleToEnrichedActualization(user);
            var isEligibleToDacLight = GetIsEligibleToDacLight(user);

            // Don't log again if the value hasn't changed.
            if (_category != category)
            {
                // Cached value is updated only after the call, so if the call throws, the next
                // update tries again.
                _followAnalytics.User.SetCustomAttribute("Catégorie", category);
                _category = category;
            }

            if (_typology != typology)
            {
                _followAnalytics.User.SetCustomAttribute("Typologie", typology);
                _typology = typology;
            }

            if (_population != population)
            {
                _followAnalytics.User.SetCustomAttribute("Population", population);
                _population = population;
            }

            if (_assedicCode != assedicCode)
            {
                _followAnalytics.User.SetCustomAttribute("DR", assedicCode);
                _assedicCode = assedicCode;
            }

            if (_isEligibleToEnrichedActualization != isEligibleToEnrichedActualization)
            {
                // Eligibility is sent as "Oui", "Non" or "N/A" rather than as a boolean.
                _followAnalytics.User.SetCustomAttribute("Eligible DAC", isEligibleToEnrichedActualization);
                _isEligibleToEnrichedActualization = isEligibleToEnrichedActualization;
            }

            if (_isEligibleToDacLight != isEligibleToDacLight)
            {
                _followAnalytics.User.SetCustomAttribute("Actu sans démarche", isEligibleToDacLight);
                _isEligibleToDacLight = isEligibleToDacLight;
            }
        }

        /// <summary>
        /// Gets user's category value
        /// </summary>
        /// <param name="user"></param>
        /// <returns>The user's category value</returns>
        string GetCategory(IPeUser user) => user?.UserInfo == null
                                            ? "N/A"
                                            : FollowAnalyticsUserHelper.GetUserCategory(user.UserInfo.UserCategory);

        /// <summary>
        /// Gets user's typology value
        /// </summary>
        /// <param name="user"></param>
        /// <returns>The user's typology value</returns>
        string GetTypology(IPeUser user) => user?.UserInfo?.TypologyLabel ?? "N/A";

        /// <summary>
        /// Gets user's population value
        /// </summary>
        /// <param name="user"></param>
        /// <returns>The user's population value</returns>
        string GetPopulation(IPeUser user) => FollowAnalyticsUserHelper.GetUserPopulation(user?.UserInfo?.TypologyCode);

        /// <summary>
        /// Gets assedic code
        /// </summary>
        /// <param name="user"></param>
        /// <returns>The user's assedic code</returns>
        string GetAssedicCode(IPeUser user) => user?.UserInfo?.AssedicCode ?? "N/A";

        /// <summary>
        /// Gets is eligible to enriched actualization value
        /// </summary>
        /// <param name="user"></param>
        /// <returns>"Oui" if the user is eligible to enriched actualization, "Non" otherwise, "N/A" if it can not be determined</returns>
        string GetIsEligibleToEnrichedActualization(IPeUser user) => user?.UserInfo != null
                                                                        ? user.UserInfo.IsEligibleToEnrichedActualization
                                                                            ? "Oui"
                                                                            : "Non"
                                                                        : "N/A";

        /// <summary>
        /// Gets is eligible to dac light value
        /// </summary>
        /// <param name="user"></param>
        /// <returns>"Oui" if the user is eligible to dac light, "Non" otherwise, "N/A" if it can not be determined</returns>
        string GetIsEligibleToDacLight(IPeUser user) => user?.UserInfo != null
                                                        ? user.UserInfo.IsEligibleToDacLight
                                                            ? "Oui"
                                                            : "Non"
                                                        : "N/A";
    }
}
