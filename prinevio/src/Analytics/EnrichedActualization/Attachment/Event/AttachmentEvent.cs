/*
 * Builds the exit event for the attachment confirmation step, adding the last chosen tab to what
 * the base event records. Both the exit action and the tab are held in wrappers created by
 * ValueWrapper.FromMapping from fixed enum-to-label tables. UpdateEvent copies the view model's
 * tab into LastTab. AsEvent then writes that wrapper's string form under LAST_TAB_ATTRIBUTE, so
 * UpdateEvent must run before AsEvent for a tab to be set.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Analytics.EnrichedActualization.Attachment.Event
{
    public class AttachmentEvent : BaseEnrichedActualizationEvent<AttachmentExitActionType>, IAttachmentEvent
    {
        internal const string EVENT_NAME = "DAC - Confirmation Justificatifs";
        internal const string LAST_TAB_ATTRIBUTE = "Dernier onglet";

        /// <summary>
        /// Label table for exit actions; the base class receives a wrapper built from it in the
        /// constructor.
        /// </summary>
        internal static readonly IDictionary<AttachmentExitActionType, string>
            EXIT_ACTION_TYPE_MAPPING =
                new Dictionary<AttachmentExitActionType, string>
                {
                    {AttachmentExitActionType.Back, "Back"},
                    {AttachmentExitActionType.UploadLater, "Plus tard"},
                    {AttachmentExitActionType.UploadNow, "Maintenant"},
                    {AttachmentExitActionType.Complete, "Terminer"}
                };

        internal static readonly IDictionary<LastTabType, string> LAST_TAB_MAPPING =
            new Dictionary<LastTabType, string>
            {
                {LastTabType.Application, "Via l'application"},
                {LastTabType.Mail, "Par courrier"}
            };

        private static readonly ILogger Logger = Log.ForContext<AttachmentEvent>();

        public AttachmentEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_TYPE_MAPPING))
        {
            LastTab = ValueWrapper.FromMapping(LAST_TAB_MAPPING);
        }

        private IValueWrapper<LastTabType> LastTab { get; }

        public void UpdateEvent(IDacConfirmationAttachmentViewModel viewModel)
        {
            switch (viewModel.LastTab)
            {
                case DacJustificatoryTab.APP:
                    LastTab.Value = LastTabType.Application;
                    break;

                case DacJustificatoryTab.POST:
                    LastTab.Value = LastTabType.Mail;
                    break;

                // An unrecognised tab is only logged, and LastTab keeps whatever value it already
                // had.
                default:
                    Logger.Warn("Unrecognized last tab in view model: {0}", viewModel.LastTab);
                    break;
            }
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var @event = base.AsEvent();
            // Written on every call, including when UpdateEvent never set a tab; in that case the
            // text comes from the wrapper's unset state.
            @event.SetString(LAST_TAB_ATTRIBUTE, LastTab.ToString());
            return @event;
        }
    }
}
