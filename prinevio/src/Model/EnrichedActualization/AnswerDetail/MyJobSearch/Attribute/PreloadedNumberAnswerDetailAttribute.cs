/*
 * Attribute standing for a preloaded number with no editable value. It never counts as completed
 * or as a contested preload. The base still counts it as preloaded when the preload info says so,
 * and as user-filled when it does not.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class PreloadedNumberAnswerDetailAttribute : AnswerDetailAttribute, IPreloadedNumberAnswerDetailAttribute
    {
        public PreloadedNumberAnswerDetailAttribute(IPreloadedInformation preloadedInfo = null) : base(AttributeType.PRELOADED_NUMBER, preloadedInfo)
        {
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected override bool EqualsInternal(IAnswerDetailAttribute other)
        {
            // Any IPreloadedNumberAnswerDetailAttribute matches here, so equality rests on the
            // base fields.
            return other is IPreloadedNumberAnswerDetailAttribute;
        }

        public override int GetHashCode()
        {
            // The hash uses Type only.
            return this.GetGoodHashCode(Type);
        }

        public override int GetCountCompleted()
        {
            return 0;
        }

        public override int GetCountPreloadedContested()
        {
            return 0;
        }
    }
}
