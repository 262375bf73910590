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
            StatusUpdateAttachmentData data = obj as StatusUpdateAttachmentData;
            if (data == null)
            {
                return false;
            }

            // Throws if Code, Situation or Context is null on this instance, because it calls
            // Equals on each of them.
            return Code.Equals(data.Code) && Situation.Equals(data.Situation) && Context.Equals(data.Context);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Code, Situation, Context);
        }
    }
}
