/*
 * Answer attribute pairing a text with an optional period, compared on the text and both dates
 * besides the base fields and counted by the base rules.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class TextPeriodAnswerDetailAttribute : AnswerDetailAttribute, ITextPeriodAnswerDetailAttribute
    {
        public string Text { get; set; }

        public DateTime? DateBegin { get; set; }

        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// Takes only preload info; Text, DateBegin and DateEnd start null and are set through the
        /// properties.
        /// </summary>
        public TextPeriodAnswerDetailAttribute(IPreloadedInformation preloadedInfo = null) : base(AttributeType.TEXT_PERIOD, preloadedInfo)
        {
        }

        public override IAnswerDetailAttribute Clone()
        {
            var clone = (TextPeriodAnswerDetailAttribute)base.Clone();
            clone.Text = Text;
            clone.DateBegin = DateBegin;
            clone.DateEnd = DateEnd;
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected override bool EqualsInternal(IAnswerDetailAttribute other)
        {
            var otherAttribute = other as ITextPeriodAnswerDetailAttribute;
            // All three must match: texts by ordinal ==, and dates by ticks, with null equal only
            // to null.
            return otherAttribute != null && otherAttribute.Text == Text && otherAttribute.DateBegin == DateBegin && otherAttribute.DateEnd == DateEnd;
        }

        public override int GetHashCode()
        {
            // The hash covers Type, Text and both dates, not Id.
            return this.GetGoodHashCode(Type, Text, DateBegin, DateEnd);
        }
    }
}
