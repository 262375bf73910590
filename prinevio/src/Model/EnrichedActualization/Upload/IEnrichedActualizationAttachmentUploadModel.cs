/*
 * Upload model initialized from a declaration. It exposes the period start date, the attachment
 * list and a suggestions flag. AreAllUploaded answers for the whole list, while IsUploaded checks
 * one DacAttachmentData.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using System;
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public interface IEnrichedActualizationAttachmentUploadModel
    {
        DateTime DeclarationPeriodStartDate { get; }
        IEnumerable<DacAttachmentData> Attachments { get; }
        bool HasSuggestions { get; }

        void Initialize(IEnrichedActualizationDeclaration declaration);

        bool AreAllUploaded();
        bool IsUploaded(DacAttachmentData attachment);
    }
}
