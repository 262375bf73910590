/*
 * Attribute that carries only preload state and has no value of its own. Each of its four counts
 * returns 0, so it adds nothing to any total whatever its preload or contest state.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class HiddenPreloadedAnswerDetailAttribute : AnswerDetailAttribute, IHiddenPreloadedAnswerDetailAttribute
    {
        public HiddenPreloadedAnswerDetailAttribute(IPreloadedInformation preloadedInfo = null) : base(AttributeType.HIDDEN_PRELOADED, preloadedInfo)
        {
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected override bool EqualsInternal(IAnswerDetailAttribute other)
        {
            // Any other instance of this exact class matches, so equality rests on the base fields
            // Type, Id, PreloadedId and IsContested.
            return other is HiddenPreloadedAnswerDetailAttribute;
        }

        public override int GetHashCode()
        {
            // The hash uses Type only, so all instances hash alike.
            return this.GetGoodHashCode(Type);
        }
        public override int GetCountCompleted()
        {
            return 0;
        }

        public override int GetCountUserFilled()
        {
            return 0;
        }

        public override int GetCountPreloaded()
        {
            return 0;
        }

        public override int GetCountPreloadedContested()
        {
            return 0;
        }
    }
}
