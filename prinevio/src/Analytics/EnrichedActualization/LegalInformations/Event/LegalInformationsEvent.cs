/*
 * Analytics event for the legal-information page. The exit action's text comes from
 * EXIT_ACTION_MAPPING, and the event name depends on the variant. The constructor uses the
 * standard DAC name, and InitializeDacLightEvent switches to the light name after running the
 * usual initialization.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.LegalInformations;

namespace prinevio.Sources.Analytics.EnrichedActualization.LegalInformations.Event
{
    public class LegalInformationsEvent : BaseEnrichedActualizationEvent<LegalInformationsExitActionType>, ILegalInformationsEvent
    {
        #region Fields

        internal static readonly IDictionary<LegalInformationsExitActionType, string> EXIT_ACTION_MAPPING = new Dictionary<LegalInformationsExitActionType, string>
        {
            { LegalInformationsExitActionType.Back, "Back" },
            { LegalInformationsExitActionType.GoToNext, "Poursuivre" },
            { LegalInformationsExitActionType.Cancel, "Annuler" }
        };

        internal const string DAC_EVENT_NAME = "DAC - A savoir";
        internal const string DAC_LIGHT_EVENT_NAME = "DAC - A savoir sans démarche";

        #endregion Fields

        #region Constructors

        public LegalInformationsEvent()
            : base(DAC_EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
        }

        #endregion Constructors

        public void InitializeDacLightEvent(IDacLegalInformationsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            InitializeEvent(viewModel, declaration);

            // The light name replaces the constructor's DAC name. Calling InitializeEvent directly
            // keeps DAC_EVENT_NAME.
            EventName = DAC_LIGHT_EVENT_NAME;
        }
    }
}
