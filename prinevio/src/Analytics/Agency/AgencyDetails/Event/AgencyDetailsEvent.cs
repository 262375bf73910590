/*
 * Describes the agency detail screen as a FollowAnalytics event. The constructor gives the base
 * event a name and a table that turns each exit action into its label. InitializeEvent stores
 * whether the shown agency is the user's own agency, and AsEvent adds that flag to the event built
 * by the base class. InitializeEvent has to run before AsEvent; otherwise the flag keeps its
 * default and is reported as false.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Constants;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agency.AgencyDetails.Event
{
    public enum AgencyDetailsExitActionType
    {
        Back,
        NavigateTo,
        SearchPlace,
        GeoSearch
    }

    public interface IAgencyDetailsEvent : IEvent<AgencyDetailsExitActionType>
    {
        void InitializeEvent(bool isUserAgency);
    }

    public class AgencyDetailsEvent : BaseEvent<AgencyDetailsExitActionType>, IAgencyDetailsEvent
    {
        internal const string EVENT_NAME = "Détail agence";
        internal const string IS_USER_AGENCY_KEY = "Agence de rattachement";
        private const string NAVIGATE_TO = "itinéraire";
        private const string SEARCH_PLACE = "Rechercher agence";
        private const string GEO_SEARCH = "Géolocalisation";

        /// <summary>
        /// Static, so it is built once and shared by every instance. Each enum member above has an
        /// entry here, and any new member needs one too.
        /// </summary>
        internal static readonly IDictionary<AgencyDetailsExitActionType, string> ExitActionMap =
            new Dictionary<AgencyDetailsExitActionType, string>
        {
            {AgencyDetailsExitActionType.Back, FollowAnalyticsConstants.BACK},
            {AgencyDetailsExitActionType.NavigateTo, NAVIGATE_TO},
            {AgencyDetailsExitActionType.SearchPlace, SEARCH_PLACE},
            {AgencyDetailsExitActionType.GeoSearch, GEO_SEARCH}
        };

        private bool _isUserAgency;

        public AgencyDetailsEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap))
        {
        }

        public void InitializeEvent(bool isUserAgency)
        {
            _isUserAgency = isUserAgency;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var analyticsEvent = base.AsEvent();
            analyticsEvent.SetBoolean(IS_USER_AGENCY_KEY, _isUserAgency);
            return analyticsEvent;
        }
    }
}
