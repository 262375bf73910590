/*
 * Holds the Follow Analytics event for consulting a submitted DAC declaration. InitializeEvent
 * resets its state from the declaration, and the two Mark methods record a PDF download and a
 * download error. AsEvent adds those values and the DAC type to the attributes that the base event
 * already carries.
 */
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.EnrichedActualization.ConsultationDeclaration.Event
{
    public class DacConsultationDeclarationEvent : BaseEvent<DacConsultationDeclarationExitActionType>, IDacConsultationDeclarationEvent
    {
        internal const string EVENT_NAME = "DAC - Actualisation Déclaration";

        internal const string CONSULTATION_DECLARATION_PDF_DOWNLOADED_ATTRIBUTE = "A téléchargé pdf";
        internal const string CONSULTATION_DECLARATION_HAD_ERROR_ON_DOWNLOAD = "A été en erreur";

        /// <summary>
        /// Exit actions are reported with these labels, so Close appears as Retour.
        /// </summary>
        internal static readonly IDictionary<DacConsultationDeclarationExitActionType, string> EXIT_ACTION_MAPPING = new Dictionary<DacConsultationDeclarationExitActionType, string>
        {
            { DacConsultationDeclarationExitActionType.Back, "Back" },
            { DacConsultationDeclarationExitActionType.Close, "Retour" }
        };

        private bool _hadError;
        /// <summary>
        /// Has three states: null when the declaration has no proof URL (sent as N/A), false when a
        /// PDF exists but was not downloaded, and true after MarkPdfDownloaded.
        /// </summary>
        private bool? _pdfDownloaded;

        private readonly IValueWrapper<DacType> _userDacType;

        public DacConsultationDeclarationEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
            // The explicit cast succeeds only if the shared mapping object implements
            // IDictionary<DacType, string>; otherwise construction throws InvalidCastException.
            IDictionary<DacType, string> dacTypeMapping = (IDictionary<DacType, string>)EnrichedActualisationEventConstants.DAC_TYPE_MAPPING;
            _userDacType = ValueWrapper.FromMapping(dacTypeMapping);
        }

        public void InitializeEvent(IEnrichedActualizationDeclaration declaration)
        {
            // Because both flags are reset here, a download or error marked before the launch
            // handler runs is overwritten.
            _pdfDownloaded = !string.IsNullOrEmpty(declaration.ProofOfDeclarationUrl) ? false : (bool?)null;
            _hadError = false;
            _userDacType.Value = declaration.IsDacLight ? DacType.Light : DacType.Full;
        }

        public void MarkPdfDownloaded()
        {
            _pdfDownloaded = true;
        }

        public void MarkHadErrorOnDownload()
        {
            _hadError = true;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent followAnalyticsEvent = base.AsEvent();
            followAnalyticsEvent.SetBoolean(CONSULTATION_DECLARATION_HAD_ERROR_ON_DOWNLOAD, _hadError);
            followAnalyticsEvent.SetNullableBoolean(CONSULTATION_DECLARATION_PDF_DOWNLOADED_ATTRIBUTE, _pdfDownloaded, "N/A");
            followAnalyticsEvent.SetString("Type d'actualisation", _userDacType.ToString());
            return followAnalyticsEvent;
        }
    }
}
