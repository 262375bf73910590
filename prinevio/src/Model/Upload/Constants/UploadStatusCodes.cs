/*
 * Upload status codes and three lists that group them as in progress, validated or rejected.
 */
using System.Collections.Immutable;

namespace prinevio.Sources.Model.Upload.Constants
{
    public static class UploadStatusCodes
    {
        public const string WaitingForTreatment = "0";
        public const string Treated = "3";
        public const string Rejected = "1";
        public const string ExpectingMore = "4";
        public const string Admissible = "5";

        public static readonly ImmutableList<string> TreatmentInProgressCodes = ImmutableList.Create(
            WaitingForTreatment,
            "2",
            ExpectingMore
        );
        public static readonly ImmutableList<string> ValidatedCodes = ImmutableList.Create(
            Treated,
            Admissible
        );
        /// <summary>
        /// A code outside all three lists belongs to none of the groups.
        /// </summary>
        public static readonly ImmutableList<string> RejectedCodes = ImmutableList.Create(Rejected);
    }
}
