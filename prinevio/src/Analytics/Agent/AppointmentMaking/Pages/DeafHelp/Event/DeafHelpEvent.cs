/*
 * Defines the analytics event for the deaf and hard-of-hearing step, labelled step 2 of 8. It has
 * four exit actions: Back, Non, and the magnetic-loop and sign-language labels held in constants.
 * The base event receives the name and a wrapper built from this map.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.DeafHelp.Event
{
    public class DeafHelpEvent : BaseEvent<DeafHelpExitActionType>, IDeafHelpEvent
    {
        private const string EVENT_NAME = "Prise RDV 2/8 - Sourds et malentendants";
        private const string MAGNETIC_LOOP = "Boucle induction magnétique";
        private const string TRANSCRIPTION = "Langue des signes";
        
        private static readonly IDictionary<DeafHelpExitActionType, string> ExitActionMap = new Dictionary<DeafHelpExitActionType, string>
        {
            { DeafHelpExitActionType.Back , "Back"},
            { DeafHelpExitActionType.No , "Non"},
            { DeafHelpExitActionType.MagneticLoop , MAGNETIC_LOOP},
            { DeafHelpExitActionType.Transcription , TRANSCRIPTION}
        };

        public DeafHelpEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap))
        {
        }
    }
}
