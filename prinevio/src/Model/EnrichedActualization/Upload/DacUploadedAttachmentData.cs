/*
 * Immutable pair of context and situation strings with value equality, so two instances holding
 * the same pair compare equal and produce the same hash code.
 */
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public class DacUploadedAttachmentData
    {
        public DacUploadedAttachmentData(string context, string situation)
        {
            Context = context;
            Situation = situation;
        }

        public string Context { get; }

        public string Situation { get; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The static string.Equals compares ordinally and treats two nulls as equal, so a pair
            // of null contexts matches.
            return obj is DacUploadedAttachmentData attachmentData &&
                   string.Equals(Context, attachmentData.Context) &&
                   string.Equals(Situation, attachmentData.Situation);
        }

        public override int GetHashCode()
        {
            // Combines both fields that Equals compares, keeping equal instances on equal hash
            // codes.
            return this.GetGoodHashCode(Context, Situation);
        }
    }
}
