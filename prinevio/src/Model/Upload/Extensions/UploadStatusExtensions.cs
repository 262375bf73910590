/*
 * Extension methods that classify an UploadNomenclature by testing whether its Code is in one of
 * three code collections from UploadStatusCodes. A null status throws NullReferenceException when
 * Code is read.
 */
using System;
using System.Linq;
using prinevio.Sources.Model.Upload.Constants;
using prinevio.Sources.Model.Upload.Data;

namespace prinevio.Sources.Model.Upload.Extensions
{
    public static class UploadStatusExtensions
    {
        public static bool IsTreatmentInProgress(this UploadNomenclature status)
        {
            return UploadStatusCodes.TreatmentInProgressCodes.Contains(status.Code);
        }

        public static bool IsValidated(this UploadNomenclature status)
        {
            return UploadStatusCodes.ValidatedCodes.Contains(status.Code);
        }

        public static bool IsRejected(this UploadNomenclature status)
        {
            return UploadStatusCodes.RejectedCodes.Contains(status.Code);
        }
    }
}
