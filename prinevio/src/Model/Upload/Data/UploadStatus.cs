/*
 * Upload status entry that adds a date and a rejection reason to Code and Label.
 */
using System;

namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadStatus : UploadNomenclature
    {
        public DateTime Date { get; set; }
        public UploadRejectionReason RejectionReason { get; set; }

        public UploadStatus()
        {
        }
    }
}
