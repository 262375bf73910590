/*
 * Builds the analytics event for the contact-channel choice step. UpdateDisplayedChoices turns
 * each offered appointment type into a label and adds it to a sorted set, and AsEvent adds those
 * labels joined by spaces to the event the base class builds from the name and the exit-action
 * mapping.
 */
using System.Collections.Generic;
using NormeZo.Utils.Converters;
using NormeZo.Utils.Extensions.Collections;
using NormeZo.Utils.Extensions.Strings;

using SeldeTo.Analytics.Providers.FollowAnalytics;

using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentTypeChoice.Event
{
    public class AppointmentChoiceTypeEvent : BaseEvent<AppointmentTypeChoiceExitActionType>,
        IAppointmentChoiceTypeEvent
    {
        internal const string EVENT_NAME = "Prise RDV 4/8 - Choix du canal de contact";
        internal const string DISPLAYED_CHOICES_ATTRIBUTE = "Choix proposé";

        private const string IN_AGENCY_EXIT = "En agence";
        private const string BY_PHONE_CALL_EXIT = "Par téléphone";
        private const string BY_VISIO_EXIT = "En visio";

        internal static readonly IDictionary<AppointmentTypeChoiceExitActionType, string> ExitActionMap =
            new Dictionary<AppointmentTypeChoiceExitActionType, string>
            {
                { AppointmentTypeChoiceExitActionType.Back, "Back"},
                { AppointmentTypeChoiceExitActionType.InAgency, IN_AGENCY_EXIT },
                { AppointmentTypeChoiceExitActionType.ByPhoneCall, BY_PHONE_CALL_EXIT },
                { AppointmentTypeChoiceExitActionType.ByVisio, BY_VISIO_EXIT }
            };
        /// <summary>
        /// Filled by the static constructor. These labels are capitalized, unlike the channel
        /// values used by the appointment-details event.
        /// </summary>
        private static readonly Mapper<AppointmentType, string> _analyticsAppointmentTypeMapper;

        /// <summary>
        /// A sorted set removes duplicates and orders labels by string comparison, not by display
        /// order. For example, Visio then Phone gives "Téléphone Visio". Repeated calls add to the
        /// set, and no shown code clears it.
        /// </summary>
        private readonly SortedSet<string> _choices = new SortedSet<string>();

        public AppointmentChoiceTypeEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap))
        {
        }

        public void UpdateDisplayedChoices(IEnumerable<AppointmentType> choices)
        {
            choices.ForEach(choice =>
            {
                // An appointment type with no mapping adds "N/A". If several unmapped types are
                // offered, "N/A" appears only once.
                _choices.Add(_analyticsAppointmentTypeMapper.ToOrDefault(choice, "N/A"));
            });
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var analyticsEvent = base.AsEvent();
            analyticsEvent.SetString(DISPLAYED_CHOICES_ATTRIBUTE, _choices.Join(" "));

            return analyticsEvent;
        }

        static AppointmentChoiceTypeEvent()
        {
            _analyticsAppointmentTypeMapper = new Mapper<AppointmentType, string>
            {
                { AppointmentType.Phone, "Téléphone" },
                { AppointmentType.Agency, "Agence" },
                { AppointmentType.Visio, "Visio" }
            };
        }
    }
}
