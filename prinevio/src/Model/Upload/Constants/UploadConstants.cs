/*
 * Shared upload constants: reason codes as strings, a name validation pattern, and the interval
 * and timeout for checking conversion status.
 */
using System;

namespace prinevio.Sources.Model.Upload.Constants
{
    public static class UploadConstants
    {
        public const string UNEXCUSED_REASON_CODE = "6";
        public const string DOCUMENT_UNREADABLE_REASON_CODE = "0";
        public const string DOCUMENT_OUSTIDE_PREMIETER_REASON_CODE = "2";
        public const string NOT_WORKABLE_DOCUMENT_REASON_CODE = "1";
        public const string JUSTIFICATORY_MULTIPLE_REASON_CODE = "3";
        public const string OUT_OF_TIME_REASON_CODE = "4";
        public const string MAINTAINING_APPEAL_DECISION_REASON_CODE = "5";
        /// <summary>
        /// Anchored at both ends, so the whole name must consist of word characters, whitespace or
        /// the listed punctuation. The + rejects an empty name.
        /// </summary>
        public const string NAME_REGEX = @"^[\w\s+\-_().\:\/'\xBA]+$";

        /// <summary>
        /// If checks run at this interval until the timeout, that is at most 30 / 2 = 15 checks.
        /// </summary>
        public static readonly TimeSpan ConversionStatusCheckInterval = TimeSpan.FromSeconds(2);
        public static readonly TimeSpan ConversionStatusCheckTimeout = TimeSpan.FromSeconds(30);
    }
}
