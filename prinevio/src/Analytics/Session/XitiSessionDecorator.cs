/*
 * Pushes values about the current user into AT Internet app indicators. Start subscribes to
 * user-data changes and session expiry, then applies the current user at once. Each update writes
 * indicators 4, 7 and 8 synchronously from the user info, then queues indicator 6 on the main
 * thread because it needs an asynchronous agent lookup. A null user or missing user info gives
 * "N/A" in all four, which is how expiry resets the values.
 */
using System;
using Autofac;
using SeldeTo.Analytics.Providers.AtInternet;
using NormeZo.CrossDevice;
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Agent;

namespace prinevio.Sources.Analytics.Session
{
    public class XitiSessionDecorator : IStartable
    {
        private readonly ISessionManager _sessionManager;
        private readonly IAtInternetFacade _atInternetFacade;
        private readonly IAgentService _agentService;

        public bool DoNotRunOnMainThread { get; set; } = true;

        public XitiSessionDecorator(ISessionManager sessionManager,
                                    IAtInternetFacade atInternetFacade,
                                    IAgentService agentService)
        {
            _atInternetFacade = atInternetFacade;
            _sessionManager = sessionManager;
            _agentService = agentService;
        }

        public void Start()
        {
            _sessionManager.UserDataChanged += OnUserLoginChanged;
            _sessionManager.SessionExpired += OnSessionExpired;

            UpdateCustomDimensionsAsync(_sessionManager.CurrentUser);
        }

        private void OnUserLoginChanged(IPeUser user)
        {
            UpdateCustomDimensionsAsync(user);
        }

        private void OnSessionExpired()
        {
            UpdateCustomDimensionsAsync(null);
        }

        /// <summary>
        /// Runs the update synchronously on the caller's thread; only indicator 6 is deferred
        /// through the main thread.
        /// </summary>
        private void UpdateCustomDimensionsAsync(IPeUser user)
        {
            UpdateCustomDimensions(user);
        }

        private void UpdateCustomDimensions(IPeUser user)
        {
            var assedicCode = GetAssedicCode(user);
            var eligibleDac = GetEligibleDac(user);
            var eligibleDacLight = GetEligibleDacLight(user);

            // Set the values
            SetCustomDimension(4, assedicCode);
            // Indicators 7 and 8 carry "Oui", "Non" or "N/A" from the two eligibility flags.
            SetCustomDimension(7, eligibleDac);
            SetCustomDimension(8, eligibleDacLight);

            GetAgencySafirCode(user);
        }

        /// <summary>
        /// Gets assedic code
        /// </summary>
        /// <param name="user"></param>
        /// <returns>The user's assedic code</returns>
        private string GetAssedicCode(IPeUser user)
        {
            // When user info is present, its assedic code is returned as is, even if it is null or
            // empty; only a missing user or missing info gives "N/A".
            var assedicCode = user?.UserInfo == null ? "N/A" : user.UserInfo.AssedicCode;
            return assedicCode;
        }

        /// <summary>
        /// Gets agency safir code
        /// </summary>
        /// <param name="user"></param>
        /// <returns>The user's agency safir code</returns>
        private void GetAgencySafirCode(IPeUser user)
        {
            // Retrieve the data

            MainThread.Invoke(async () =>
            {
                string agencySafirCode = "N/A";
                // Users whose info reports IsCandidate() as true, and sessions with no user info,
                // skip the agent lookup and report "N/A".
                if (user?.UserInfo != null && !user.UserInfo.IsCandidate())
                {
                    var userAgentData = await _agentService.GetUserAgentData();
                    // A null agent result or an empty code also falls back to "N/A".
                    agencySafirCode = string.IsNullOrEmpty(userAgentData?.AgencySafirCode)
                        ? "N/A"
                        : userAgentData.AgencySafirCode;
                }

                // Set after the await, so indicator 6 can arrive after 4, 7 and 8. When the user
                // changes quickly, it can also arrive after a newer update's values.
                SetCustomDimension(6, agencySafirCode);
            });
        }

        /// <summary>
        /// Gets eligible dac
        /// </summary>
        /// <param name="user"></param>
        /// <returns>The user's eligible dac value</returns>
        private string GetEligibleDac(IPeUser user)
        {
            // Gives three results, as the dac-light check below does: missing data gives "N/A", a
            // false flag gives "Non" and a true flag gives "Oui".
            if (user?.UserInfo == null)
            {
                return "N/A";
            }
            else if (!user.UserInfo.IsEligibleToEnrichedActualization)
            {
                return "Non";
            }

            return "Oui";
        }

        /// <summary>
        /// Gets eligible dac light
        /// </summary>
        /// <param name="user"></param>
        /// <returns>"Oui" if the user is eligible to dac light, "Non" otherwise, "N/A" if it can not be determined</returns>
        private string GetEligibleDacLight(IPeUser user)
        {
            if (user?.UserInfo == null)
            {
                return "N/A";
            }
            else if (!user.UserInfo.IsEligibleToDacLight)
            {
                return "Non";
            }

            return "Oui";
        }

        /// <summary>
        /// The index selects the AT Internet app indicator slot, and each call replaces that slot's
        /// previous value.
        /// </summary>
        private void SetCustomDimension(int index, string newValue)
        {
            _atInternetFacade.AddOrUpdateAppIndicators(index, newValue);
        }
    }
}
