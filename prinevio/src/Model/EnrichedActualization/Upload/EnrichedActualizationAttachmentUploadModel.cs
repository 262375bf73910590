/*
 * Tracks which attachments of a declaration have been uploaded and reacts when the upload ends.
 * Initialize resets the uploaded set, records the period start date, and flattens the
 * declaration's attachments into a distinct list. The first time since construction or since the
 * last upload end, it also registers three messenger handlers. Each confirmed document adds its
 * context and situation codes to the set that AreAllUploaded and IsUploaded query, and a
 * before-ended message clears that set. The after-ended message unregisters the handlers, then on
 * the main thread checks suggestions, triggers the rating service and tells the tracker the upload
 * is over.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Utils.Collections;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Suggestions;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Popups.Rating;
using System.Linq;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public class EnrichedActualizationAttachmentUploadModel : IEnrichedActualizationAttachmentUploadModel, IDisposable
    {
        private readonly IMessenger _messenger;
        /// <summary>
        /// Set of context and situation code pairs taken from confirmation messages. Membership
        /// relies on the equality of DacUploadedAttachmentData.
        /// </summary>
        private readonly HashSet<DacUploadedAttachmentData> _uploadedAttachmentCodes;
        private readonly ISuggestionsManager _dacSuggestionsManager;
        private readonly IDacUploadAttachmentTracker _tracker;
        private readonly IRatingConfigurationService _ratingConfigurationService;

        /// <summary>
        /// True while the three handlers are registered. It lets Initialize skip re-registering on
        /// repeat calls and tells the after-ended handler there is something to unregister.
        /// </summary>
        private bool _initialized;
        private bool _disposed;

        /// <summary>
        /// Kept for CheckSuggestions, which runs later on the main thread once the upload has
        /// ended.
        /// </summary>
        private IEnrichedActualizationDeclaration _declaration;

        public EnrichedActualizationAttachmentUploadModel(
            IMessenger messenger,
            ISuggestionsManager dacSuggestionsManager,
            IDacUploadAttachmentTracker tracker,
            IRatingConfigurationService ratingConfigurationService)
        {
            _messenger = messenger;
            _uploadedAttachmentCodes = new HashSet<DacUploadedAttachmentData>();
            _dacSuggestionsManager = dacSuggestionsManager;
            _tracker = tracker;
            _ratingConfigurationService = ratingConfigurationService;
        }

        public DateTime DeclarationPeriodStartDate { get; private set; }

        public IEnumerable<DacAttachmentData> Attachments { get; private set; }
        public IEnumerable<DacUploadedAttachmentData> UploadedAttachmentCodes => _uploadedAttachmentCodes;

        public bool HasSuggestions { get; private set; }

        public void Initialize(IEnrichedActualizationDeclaration declaration)
        {
            _uploadedAttachmentCodes.Clear();
            // A null declaration leaves the start date at default(DateTime) and the attachment
            // list empty.
            DeclarationPeriodStartDate = declaration?.DeclarationPeriodStartDate ?? default;
            Attachments = GetAttachments(declaration);

            // Handlers are registered once per cycle. A second Initialize before the upload ends
            // only refreshes the data.
            if (!_initialized)
            {
                _messenger.Register<UploadDocumentConfirmedMessage>(this, HandleOnUploadDocumentConfirmedMessage);
                _messenger.Register<DacAttachmentBeforeUploadEndedMessage>(this, HandleOnDacUploadAttachmentBeforeEndedMessage);
                _messenger.Register<DacAttachmentAfterUploadEndedMessage>(this, HandleOnDacUploadAttachmentAfterEndedMessage);

                _initialized = true;
            }

            _declaration = declaration;
        }

        public bool AreAllUploaded()
        {
            // Attachments is null until Initialize has run, so Initialize must come first. An
            // empty list yields true, since no attachment is missing.
            foreach (var attachment in Attachments)
            {
                if (!IsUploaded(attachment))
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsUploaded(DacAttachmentData attachment)
        {
            // A new pair is built from the attachment's Context and Situation, so any confirmed
            // entry with the same two values matches. A null attachment counts as not uploaded.
            return attachment == null ? false : _uploadedAttachmentCodes.Contains(new DacUploadedAttachmentData(attachment.Context, attachment.Situation));
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Unregister(this) drops every registration of this recipient, the three
                    // handlers included. The _disposed flag turns later Dispose calls into no-ops.
                    _messenger.Unregister(this);
                }
                _disposed = true;
            }
        }

        private IEnumerable<DacAttachmentData> GetAttachments(IEnrichedActualizationDeclaration declaration)
        {
            var attachments = new List<DacAttachmentData>();
            // Null entries and entries without attachments are skipped. Distinct then removes
            // attachments listed under more than one entry, using DacAttachmentData's equality.
            if (declaration == null || declaration.ToSendAttachments.IsNullOrEmpty())
            {
                return attachments;
            }

            foreach (var dacToSendAttachmentData in declaration.ToSendAttachments)
            {
                if (dacToSendAttachmentData == null || dacToSendAttachmentData.Attachments.IsNullOrEmpty())
                {
                    continue;
                }

                attachments.AddRange(dacToSendAttachmentData.Attachments);
            }

            return attachments.Distinct().ToList();
        }

        private async Task CheckSuggestions()
        {
            // The suggestions result is stored first. The rating trigger and the tracker's
            // EndUpload then run whether or not the screen was shown.
            HasSuggestions = await _dacSuggestionsManager.PresentSuggestionsScreenIfNeeded(_declaration);
            _ratingConfigurationService.TriggerActualizationCompletedDone();
            _tracker.EndUpload(this);
        }

        private void HandleOnDacUploadAttachmentBeforeEndedMessage(DacAttachmentBeforeUploadEndedMessage message)
        {
            // Empties the uploaded set, so IsUploaded returns false for every attachment until new
            // confirmations arrive.
            _uploadedAttachmentCodes.Clear();
        }

        private void HandleOnDacUploadAttachmentAfterEndedMessage(DacAttachmentAfterUploadEndedMessage message)
        {
            if (_initialized)
            {
                // Unregistering and resetting the flag means the next Initialize registers the
                // handlers again.
                _messenger.Unregister(this);
                _initialized = false;
            }
            // CheckSuggestions is queued on the main thread, where it may open the suggestions
            // modal.
            DeviceProxy.BeginInvokeOnMainThread(CheckSuggestions);
        }

        private void HandleOnUploadDocumentConfirmedMessage(UploadDocumentConfirmedMessage message)
        {
            // Messages whose conversion data carries no UploadStatusUpdateAndChangeContextData are
            // ignored. Missing context or situation values become null codes in the stored pair.
            var uploadStatusUpdateAndChangeContextData = message.ConversionData?.ContextData as UploadStatusUpdateAndChangeContextData;

            if (uploadStatusUpdateAndChangeContextData != null)
            {
                var contextCode = uploadStatusUpdateAndChangeContextData.Context?.Value?.Code;
                var situationCode = uploadStatusUpdateAndChangeContextData.Situation?.Value?.Code;

                _uploadedAttachmentCodes.Add(new DacUploadedAttachmentData(contextCode, situationCode));
            }
        }
    }
}
