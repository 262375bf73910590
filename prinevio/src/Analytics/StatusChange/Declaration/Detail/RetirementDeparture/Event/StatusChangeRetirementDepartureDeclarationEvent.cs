namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture.Event
{
    using System.Collections.Generic;
    using Extensions;
    using Analytics.Event;

    /// <see cref="IStatusChangeRetirementDepartureDeclarationEvent"/>
    /// <summary>
    /// CHANGEMENT SITUATION Retraite - 01 Déclaration - Pas d'impacts sur l'inscription
    /// </summary>
    public class StatusChangeRetirementDepartureDeclarationEvent : BaseEvent<StatusChangeRetirementDepartureDeclarationExitActionType>, IStatusChangeRetirementDepartureDeclarationEvent
    {
        /// <summary>
        /// Name of event.
        /// </summary>
        internal const string EVENT_NAME = "Changement retraite 1/3";

        /// <summary>
        /// created an instance of StatusChangeRetirementDepartureDeclaration
        /// </summary>
        public StatusChangeRetirementDepartureDeclarationEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        /// <see cref="StatusChangeRetirementDepartureDeclarationExitActionType"/>
        internal static readonly IDictionary<StatusChangeRetirementDepartureDeclarationExitActionType, string>
            ExitActionMapper = new Dictionary<StatusChangeRetirementDepartureDeclarationExitActionType, string>
            {
                { StatusChangeRetirementDepartureDeclarationExitActionType.Back, "Back" },
                { StatusChangeRetirementDepartureDeclarationExitActionType.Continue, "Poursuivre" }
            };
    }
}
