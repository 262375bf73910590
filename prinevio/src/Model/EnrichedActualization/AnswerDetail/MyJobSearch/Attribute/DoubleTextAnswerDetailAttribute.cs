/*
 * Answer attribute made of two free texts, both compared by exact string equality. It keeps the
 * base counting, so a non-preloaded instance counts as completed and user-filled even when both
 * texts are empty or null.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class DoubleTextAnswerDetailAttribute : AnswerDetailAttribute, IDoubleTextAnswerDetailAttribute
    {
        public string Text1 { get; set; }

        public string Text2 { get; set; }

        public DoubleTextAnswerDetailAttribute(string text1, string text2, IPreloadedInformation preloadedInfo = null) : base(AttributeType.DOUBLE_TEXT, preloadedInfo)
        {
            Text1 = text1;
            Text2 = text2;
        }

        public override IAnswerDetailAttribute Clone()
        {
            var clone = (DoubleTextAnswerDetailAttribute)base.Clone();
            clone.Text1 = Text1;
            clone.Text2 = Text2;
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected override bool EqualsInternal(IAnswerDetailAttribute other)
        {
            var otherAttribute = other as IDoubleTextAnswerDetailAttribute;
            // Both texts use ordinal comparison through ==, so any case or spacing difference
            // makes them unequal; two null texts count as equal.
            return otherAttribute != null && otherAttribute.Text1 == Text1 && otherAttribute.Text2 == Text2;
        }

        public override int GetHashCode()
        {
            // The hash covers Type and both texts, not Id.
            return this.GetGoodHashCode(Type, Text1, Text2);
        }
    }
}
