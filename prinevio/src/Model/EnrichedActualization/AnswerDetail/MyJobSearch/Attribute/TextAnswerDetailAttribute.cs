/*
 * Single free-text answer attribute, compared by exact string equality on Text besides the base
 * fields. It is counted by the base rules, so a non-preloaded one counts as completed even with
 * empty text.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class TextAnswerDetailAttribute : AnswerDetailAttribute, ITextAnswerDetailAttribute
    {
        public string Text { get; set; }

        public TextAnswerDetailAttribute(string text, IPreloadedInformation preloadedInfo = null) : base(AttributeType.TEXT, preloadedInfo)
        {
            Text = text;
        }

        public override IAnswerDetailAttribute Clone()
        {
            var clone = (TextAnswerDetailAttribute)base.Clone();
            clone.Text = Text;
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected override bool EqualsInternal(IAnswerDetailAttribute other)
        {
            var otherAttribute = other as ITextAnswerDetailAttribute;
            // Ordinal == on Text: null equals null, but "" does not equal null.
            return otherAttribute != null && otherAttribute.Text == Text;
        }

        public override int GetHashCode()
        {
            // The hash covers Type and Text, not Id.
            return this.GetGoodHashCode(Type, Text);
        }
    }
}
