/*
 * Answer attribute holding a date period whose end may be null, leaving the period open. Equality
 * adds an exact match on both dates, and counting follows the base rules.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class PeriodAnswerDetailAttribute : AnswerDetailAttribute, IPeriodAnswerDetailAttribute
    {
        public DateTime DateBegin { get; set; }

        /// <summary>
        /// Null means the period has no end.
        /// </summary>
        public DateTime? DateEnd { get; set; }

        public PeriodAnswerDetailAttribute(DateTime dateBegin, DateTime? dateEnd, IPreloadedInformation preloadedInfo = null) : base(AttributeType.PERIOD, preloadedInfo)
        {
            DateBegin = dateBegin;
            DateEnd = dateEnd;
        }

        public override IAnswerDetailAttribute Clone()
        {
            var clone = (PeriodAnswerDetailAttribute)base.Clone();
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
            var otherAttribute = other as IPeriodAnswerDetailAttribute;
            // DateTime == compares ticks, so any time-of-day difference makes two periods unequal;
            // two null ends are equal, but a null end and a date are not.
            return otherAttribute != null && otherAttribute.DateBegin == DateBegin && otherAttribute.DateEnd == DateEnd;
        }

        public override int GetHashCode()
        {
            // The hash covers Type and both dates, not Id.
            return this.GetGoodHashCode(Type, DateBegin, DateEnd);
        }
    }
}
