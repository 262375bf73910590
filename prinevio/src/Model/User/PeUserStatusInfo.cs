using System;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Model.User
{
    /// <summary>
    /// The status update state of the user: where the monthly declaration stands and its dates.
    /// </summary>
    public class PeUserStatusInfo
    {
        public StatusUpdateState StatusUpdateState { get; set; } = StatusUpdateState.UNKNOW;

        /// <summary>
        /// Date of the declaration made, or of the opening of the next period when closed.
        /// </summary>
        public DateTime StatusUpdateDate { get; set; }

        /// <summary>
        /// Last day the declaration of the current period can be made.
        /// </summary>
        public DateTime ExpiryDate { get; set; }

        public DateTime CurrentPeriodEndDate { get; set; }

        public DateTime MaxStatusChangeDate { get; set; }

        /// <summary>
        /// A declaration was made and can still be modified.
        /// </summary>
        public bool IsUpdateAvailable() => StatusUpdateState == StatusUpdateState.UPDATE;

        public bool IsUpdateProcessedOrDone() => StatusUpdateState == StatusUpdateState.PROCESS || StatusUpdateState == StatusUpdateState.DONE;

        public bool IsUpdateClosed() => StatusUpdateState == StatusUpdateState.CLOSE;

        public bool IsUpdateImpossible() => StatusUpdateState == StatusUpdateState.IMPOSSIBLE;

        public override string ToString()
        {
            return $"[{StatusUpdateState},{StatusUpdateDate:yyyy-MM-dd},{ExpiryDate:yyyy-MM-dd},{CurrentPeriodEndDate:yyyy-MM-dd},{MaxStatusChangeDate:yyyy-MM-dd}]";
        }
    }
}
