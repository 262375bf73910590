/*
 * Maps a localized reason for no longer looking for a job to a code equal to its position in a
 * fixed three-entry list.
 */
using prinevio.Sources.Res;
using System.Collections.Immutable;

namespace prinevio.Sources.Model.StatusUpdate.Utils
{
    public static class StopLookingForAJobReasonHelper
    {
        public static readonly ImmutableList<string> ReasonList = ImmutableList.Create(
                                                                                       AppResources.StatusUpdateDateAndReasonDetailReason0,
                                                                                       AppResources.StatusUpdateDateAndReasonDetailReason1,
                                                                                       AppResources.StatusUpdateDateAndReasonDetailReason2);

        public static string GetReasonCode(string reason)
        {
            var index = ReasonList.IndexOf(reason);
            // Matching is exact against the current localized texts. For example, the second
            // resource text gives "1", and text not in the list gives an empty string.
            return index > -1 ? index.ToString() : "";
        }
    }
}
