/*
 * Holds one attachment entry as three strings and gives it value equality, so instances with the
 * same Code, Situation and Context compare equal. Instances are built either through the empty
 * constructor and property setters or through the three-argument constructor, which
 * StatusUpdateConfirmationData.FromDto uses when converting transfer items.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.StatusUpdate.Data
{
    public class StatusUpdateAttachmentData
    {
        public string Code { get; set; }

        public string Situation { get; set; }

        public string Context { get; set; }

        public StatusUpdateAttachmentData() { }

        public StatusUpdateAttachmentData(string code, string situation, string context)
        {
            Code = code;
            Situation = situation;
            Context = context;
        }

        [SuppressMessage("Diagnostics", "T011 : Missing or empty Object Hash code method override.")]
        public override bool Equals(object obj)
        {
            // A null argument or an object of another type fails this cast, and the method returns
            // false.
            StatusUpdateAttachmentData data = obj as StatusUpdateAttachmentData;
            if (data == null)
            {
                return false;
            }

            // Compares Code, Situation and Context, treating two null values as equal.
            return string.Equals(Code, data.Code) && string.Equals(Situation, data.Situation) && string.Equals(Context, data.Context);
        }

        public override int GetHashCode()
        {
            // Passes the same three values that Equals compares, so equal instances hash alike.
            return this.GetGoodHashCode(Code, Situation, Context);
        }
    }
}
