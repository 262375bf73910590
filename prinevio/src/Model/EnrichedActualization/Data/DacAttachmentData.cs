/*
 * Immutable value object for one attachment, made of a type, code, situation, context and display
 * text, all set once by the constructor. Equality compares all five fields, so two separately
 * built instances with the same values count as equal. GetFullAttachmentsList relies on this when
 * Distinct drops repeated attachments.
 */
using System;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.Data
{
    public class DacAttachmentData
    {
        public DacAttachmentType Type { get; }
        public string Code { get; }
        public string Situation { get; }
        public string Context { get; }
        public string DisplayText { get; }

        public DacAttachmentData(DacAttachmentType type, string code, string situation, string context, string displayText)
        {
            Type = type;
            Code = code;
            Situation = situation;
            Context = context;
            DisplayText = displayText;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is DacAttachmentData other && Type == other.Type && Code == other.Code &&
                   Situation == other.Situation && Context == other.Context && DisplayText == other.DisplayText;
        }

        /// <summary>
        /// Hashes the same five fields that Equals compares, so instances that compare equal are
        /// passed identical inputs.
        /// </summary>
        public override int GetHashCode() => this.GetGoodHashCode(Type, Code, Situation, Context, DisplayText);

    }
}
