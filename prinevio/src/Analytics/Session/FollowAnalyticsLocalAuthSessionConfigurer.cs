using System;
using Autofac;
using NodaTime;
using NormeZo.Utils.Converters;
using Xamarin.Forms;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Services.Auth;

namespace prinevio.Sources.Analytics.Session
{
    /// <summary>
    /// Configurer pour les analytics des authentifications locales applicatives.
    /// </summary>
    public class FollowAnalyticsLocalAuthSessionConfigurer : IStartable
    {

        /// <summary>Nom de l'évènement de suivi des authentifications locales.</summary>
        private const string EVENT_LOCAL_AUTH = "Authentification session longue";

        /// <summary>
        /// Facade through which events are registered and tagged; every local auth event is sent
        /// through it.
        /// </summary>
        private readonly IFollowAnalyticsFacade _followAnalytics;

        /// <summary>
        /// Injected clock, so elapsed times come from one time source.
        /// </summary>
        private readonly IClock _clock;

        /// <summary>Libellés des méthodes d'authentification locale.</summary>
        private readonly Mapper<LocalAuthMode, string> _localAuthModesMapper = new Mapper<LocalAuthMode, string>
        {
            { LocalAuthMode.FACE, "faceId" },
            { LocalAuthMode.FINGERPRINT, Device.RuntimePlatform == Device.iOS ? "touchID" : "fingerprint" },
            { LocalAuthMode.PIN_CODE, "code secret" }
        };

        /// <summary>
        /// Event being filled for the current challenge; Reset replaces it after each send so
        /// attributes never carry over.
        /// </summary>
        private FollowAnalyticsEvent _event;

        /// <summary>Date de démarrage de l'authentification.</summary>
        private Instant _authStartTime;

        /// <summary>Nom de la méthode d'authentification.</summary>
        private string _authMode;

        /// <summary>Résultat de l'authentification.</summary>
        private string _challengeResult;

        /// <summary>
        /// Creates a new configurer for local auth Follow Analytics events logging
        /// </summary>
        public FollowAnalyticsLocalAuthSessionConfigurer(IFollowAnalyticsFacade followAnalytics, IClock clock)
        {
            _followAnalytics = followAnalytics;
            _clock = clock;
            // Puts fields into their "no challenge started" state, so an end or postponed event
            // arriving before any start still sends "N/A" values without a duration.
            Reset();
        }

        /// <summary>
        /// Initialize handling
        /// </summary>
        public void Start()
        {
            // The start handler only records the mode and time; nothing is sent until the
            // challenge ends or is postponed.
            _followAnalytics.RegisterEvent<LocalAuthMode>("LocalAuthTracker.localAuthChallengestarted", HandleAuthChallengeStarted);
            _followAnalytics.RegisterEvent<LocalAuthenticationResultStatus>("LocalAuthTracker.localAuthChallengeEnded", HandleLocalAuthChallengeEnded);
            _followAnalytics.RegisterEvent("LocalAuthTracker.localAuthChallengePostponed", HandleLocalAuthChallengePostponed);
            // Clears anything recorded between construction and registration so the first
            // challenge starts from a clean state.
            Reset();
        }

        /// <summary>
        /// Handles the fact the auth challenge has started (faceId, fingerprint or pinCode)
        /// </summary>
        private void HandleAuthChallengeStarted(LocalAuthMode localAuthMode)
        {
            // Start time used in SendEvent to compute the duration, e.g. a start at 10:00:00.000
            // and an end at 10:00:02.500 give an Elapsed of 2.5 s.
            _authStartTime = _clock.GetCurrentInstant();
            // A mode missing from the mapper is reported as "N/A" rather than throwing.
            _authMode = _localAuthModesMapper.ToOrDefault(localAuthMode, "N/A");
        }

        /// <summary>
        /// Handles the local auth challenge ended event
        /// </summary>
        private void HandleLocalAuthChallengeEnded(LocalAuthenticationResultStatus result)
        {
            // Any status other than Succeeded, cancellation included, is reported as a failure.
            _challengeResult = result == LocalAuthenticationResultStatus.Succeeded ? "succès" : "échec";

            SendEvent();
        }

        /// <summary>
        /// Handles the local auth challenge postponed event
        /// </summary>
        public void HandleLocalAuthChallengePostponed()
        {
            // A postponed challenge is sent like an ended one but with its own result label.
            _challengeResult = "reporté";
            SendEvent();
        }

        /// <summary>
        /// Tags the local auth challenge event with available informations
        /// </summary>
        private void SendEvent()
        {
            // Set elapsed only if init was correctly done, otherwise, we don't want negative value on Follow Analytics
            if (_authStartTime != default)
            {
                // Durations start at the challenge start, not at construction, so a start event is
                // required for a meaningful value.
                _event.Elapsed = (_clock.GetCurrentInstant() - _authStartTime).ToTimeSpan();
            }

            // _authMode is not cleared by Reset, so a challenge without its own start event
            // reports the previous challenge's mode.
            _event["Type"] = _authMode;
            _event["Résultat"] = _challengeResult;

            _followAnalytics.TagEvent(_event);

            // Reset after tagging so the next challenge gets a fresh event and no stale start
            // time.
            Reset();
        }

        /// <summary>
        /// Resets the configurator to a state where event can be reused.
        /// </summary>
        private void Reset()
        {
            _event = new FollowAnalyticsEvent(EVENT_LOCAL_AUTH);
            _authStartTime = default;
            _challengeResult = "N/A";
        }
    }
}
