/*
 * Defines the account choice event sent at login. Its exit action is one of three enum values,
 * each turned into a fixed label through the mapping passed to the base event.
 */
using prinevio.Sources.Analytics.Event;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.Login.Valteren.Event
{
    /// <summary>
    /// Evénement de changement de compte a la connexion
    /// </summary>
    public class AccountChoiceEvent : BaseEvent<AccountChoiceExitActionType>, IAccountChoiceEvent
    {
        internal const string EVENT_NAME = "Choix compte";

        /// <summary>
        /// Lookup table handed to the base class; only these three values have labels.
        /// </summary>
        internal static readonly IDictionary<AccountChoiceExitActionType, string> EXIT_ACTION_MAPPING = new Dictionary<AccountChoiceExitActionType, string>
        {
            { AccountChoiceExitActionType.Back, "Back" },
            { AccountChoiceExitActionType.ChangeAccount, "Autre compte" },
            { AccountChoiceExitActionType.ConfirmAccount, "Compte existant" },
        };

        public AccountChoiceEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
        }
    }

}
