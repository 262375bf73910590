/*
 * Builds the follow-analytics event for the suggestions screen on top of the shared
 * enriched-actualization event base. The base constructor receives a static mapping that turns
 * each exit action into its label. InitializeEvent copies the view model's values only once.
 * AsEvent then adds a type label and the suggestions count to the event that the base class
 * produces.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.EnrichedActualization;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.Suggestions;

namespace prinevio.Sources.Analytics.Suggestions.Event
{
    public class SuggestionsEvent : BaseEnrichedActualizationEvent<SuggestionsExitActionType>, ISuggestionsEvent
    {
        #region Constants

        internal const string EVENT_NAME = "DAC Suggestions";
        internal const string TYPE = "Type";
        internal const string NB_SUGGESTIONS = "Nombre suggestions";

        #endregion
        
        #region Private attributes

        private bool _initialized = false;
        private bool _canOpenApplicationMesOffres;
        private int _nbSuggestions;

        #endregion

        #region Public methods

        public SuggestionsEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(_exitActionMapper)) { }

        public void InitializeEvent(ISuggestionsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            // Later calls are ignored, so the values from the first view model stay in use.
            if (_initialized)
            {
                return;
            }

            // The flag is set before the base initialization runs.
            _initialized = true;
            base.InitializeEvent(viewModel, declaration);
            _canOpenApplicationMesOffres = viewModel.CanOpenApplicationMesOffres;
            _nbSuggestions = viewModel.NbSuggestions;
		}

        public override FollowAnalyticsEvent AsEvent()
        {
            var evt = base.AsEvent();
            // true gives "Ouvrir Mes Offres" and false gives "Télécharger Mes Offres". Before
            // initialization the field is false, so the event gets the download label.
            string acitionState = _canOpenApplicationMesOffres ? "Ouvrir Mes Offres" : "Télécharger Mes Offres";

            evt.SetString(TYPE, acitionState);
			// If InitializeEvent was never called, the count sent is 0.
			evt.SetInt(NB_SUGGESTIONS, _nbSuggestions);

			return evt;
        }

        #endregion

        #region Mappping

        /// <summary>
        /// Any exit action added to SuggestionsExitActionType needs an entry here to get a label.
        /// </summary>
        internal static readonly IDictionary<SuggestionsExitActionType, string> _exitActionMapper = new Dictionary<SuggestionsExitActionType, string>
        {
            { SuggestionsExitActionType.Close, "Fermer" },
            { SuggestionsExitActionType.Download, "Télécharger" },
            { SuggestionsExitActionType.Open, "Ouvrir" },
            { SuggestionsExitActionType.Later, "Plus tard" },
        };

        #endregion
    }
}
