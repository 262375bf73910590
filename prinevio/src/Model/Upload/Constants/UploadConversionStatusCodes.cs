/*
 * Names the status codes of an upload conversion as string constants and groups them into two
 * immutable lists: one holding the single success code, one holding the error codes.
 */
using System.Collections.Immutable;

namespace prinevio.Sources.Model.Upload.Constants
{
    public static class UploadConversionStatusCodes
    {
        public const string Done = "TERMINEE";
        public const string ErrorUpload = "EN_ERREUR_UPLOAD";
        public const string ErrorConversion = "EN_ERREUR_CONVERSION";
        public const string ErrorFusion = "EN_ERREUR_FUSION";
        public const string ConversionHasBeenDeleted = "SUPPRESSION";

        public static readonly ImmutableList<string> DoneCodes = ImmutableList.Create
        (
            Done
        );

        /// <summary>
        /// Deletion is grouped with the failures here, so a deleted conversion falls under
        /// ErrorCodes and never under DoneCodes.
        /// </summary>
        public static readonly ImmutableList<string> ErrorCodes = ImmutableList.Create
        (
            ErrorUpload,
            ErrorConversion,
            ErrorFusion,
            ConversionHasBeenDeleted        
        );
    }
}
