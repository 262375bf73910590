/*
 * Sends the declaration consultation page to Follow Analytics. RegisterTracker binds five
 * page-tracker keys to handlers that drive the shared consultation event. The launch handler
 * receives the declaration itself rather than a view model; it tags the screen and initializes the
 * event. The back and close handlers set the exit action, and the download handlers set the PDF
 * and error flags, all ignoring the view model they are given.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.EnrichedActualization.ConsultationDeclaration.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration;
using System;

namespace prinevio.Sources.Analytics.EnrichedActualization.ConsultationDeclaration
{
    public class FollowDacConsultationDeclarationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IDacConsultationDeclarationEvent>
    {
        /// <summary>
        /// Has the same text as DacConsultationDeclarationEvent.EVENT_NAME, so the screen and the
        /// event share a name.
        /// </summary>
        internal const string CONSULTATION_DECLARATION_SCREEN = "DAC - Actualisation Déclaration";

        public FollowDacConsultationDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics): this(followAnalytics, () => new DacConsultationDeclarationEvent())
        {
        }

        public FollowDacConsultationDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IDacConsultationDeclarationEvent> eventFactory) : base(followAnalytics, eventFactory, CONSULTATION_DECLARATION_SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            // Registered with the declaration type, while the other four keys use the view model
            // type.
            FollowAnalytics.RegisterScreen<IEnrichedActualizationDeclaration>("DacConsultationDeclarationPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<IDacConsultationDeclarationViewModel>("DacConsultationDeclarationPageTracker.goBack", OnBackClicked);
            FollowAnalytics.RegisterEvent<IDacConsultationDeclarationViewModel>("DacConsultationDeclarationPageTracker.close", OnCloseClicked);
            // This handler listens on the PdfDownloaded key, while the AT Internet configurer
            // registers downloadPdf, so each provider reacts only to the key it registered.
            FollowAnalytics.RegisterEvent<IDacConsultationDeclarationViewModel>("DacConsultationDeclarationPageTracker.PdfDownloaded", OnPdfDownloaded);
            FollowAnalytics.RegisterEvent<IDacConsultationDeclarationViewModel>("DacConsultationDeclarationPageTracker.hadErrorOnDownloadKey", HadErrorOnDownload);
        }

        internal void OnPageLaunched(IEnrichedActualizationDeclaration declaration)
        {
            FollowAnalytics.TagScreen(CONSULTATION_DECLARATION_SCREEN);
            this.Event.InitializeEvent(declaration);
        }

        internal void OnBackClicked(IDacConsultationDeclarationViewModel viewModel)
        {
            Event.SetExitAction(DacConsultationDeclarationExitActionType.Back);
        }

        internal void OnCloseClicked(IDacConsultationDeclarationViewModel viewModel)
        {
            Event.SetExitAction(DacConsultationDeclarationExitActionType.Close);
        }
        internal void OnPdfDownloaded(IDacConsultationDeclarationViewModel viewModel)
        {
            Event.MarkPdfDownloaded();
        }

        internal void HadErrorOnDownload(IDacConsultationDeclarationViewModel viewModel)
        {
            Event.MarkHadErrorOnDownload();
        }
    }
}
