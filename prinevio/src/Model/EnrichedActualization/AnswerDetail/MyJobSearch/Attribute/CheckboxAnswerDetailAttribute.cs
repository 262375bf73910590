/*
 * Checkbox answer attribute holding a code and a checked state, both compared on top of the base
 * fields. A checkbox the user filled counts as completed and user-filled only when it is checked.
 * A preloaded checkbox counts as completed unless contested.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class CheckboxAnswerDetailAttribute : AnswerDetailAttribute, ICheckboxAnswerDetailAttribute
    {
        public string Code { get; private set; }

        public bool IsChecked { get; set; }

        /// <summary>
        /// Leaves Code null and IsChecked false, with no preload info.
        /// </summary>
        public CheckboxAnswerDetailAttribute() : base(AttributeType.CHECKBOX, null)
        {
        }

        public CheckboxAnswerDetailAttribute(string code, bool isChecked, IPreloadedInformation preloadedInfo = null) : base(AttributeType.CHECKBOX, preloadedInfo)
        {
            Code = code;
            IsChecked = isChecked;
        }

        public override IAnswerDetailAttribute Clone()
        {
            var clone = (CheckboxAnswerDetailAttribute)base.Clone();
            clone.Code = Code;
            clone.IsChecked = IsChecked;
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Matches any ICheckboxAnswerDetailAttribute with the same Code and IsChecked; the base
        /// has already compared Type, Id, PreloadedId and IsContested.
        /// </summary>
        protected override bool EqualsInternal(IAnswerDetailAttribute other)
        {
            var otherAttribute = other as ICheckboxAnswerDetailAttribute;
            return otherAttribute != null && otherAttribute.Code == Code && otherAttribute.IsChecked == IsChecked;
        }

        public override int GetHashCode()
        {
            // Hashes Type, Code and IsChecked but not Id; equal attributes share these values, so
            // they still hash alike.
            return this.GetGoodHashCode(Type, Code, IsChecked);
        }

        public override int GetCountCompleted()
        {
            // When preloaded, the result is 1 unless contested, whatever IsChecked is. When not
            // preloaded, it is 1 only if checked, so an unchecked box the user left gives 0.
            if (IsPreloaded)
            {
                if (!IsContested)
                {
                    return 1;
                }
                return 0;
            }
            if (!IsChecked)
            {
                return 0;
            }
            return 1;
        }

        public override int GetCountUserFilled()
        {
            // A preloaded checkbox never counts as user-filled, even if checked.
            if (IsPreloaded)
            {
                return 0;
            }
            if (!IsChecked)
            {
                return 0;
            }
            return 1;
        }
    }
}
