/*
 * Answer attribute holding a number typed as text; it is never preloaded, since the constructor
 * passes no preload info. GetNumber turns the text into an int, and GetCountCompleted reports that
 * value, so one attribute can add more than one to the completed total.
 */
using System;
using System.Text.RegularExpressions;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public class NumberAnswerDetailAttribute : AnswerDetailAttribute, INumberAnswerDetailAttribute
    {
        public string Number { get; set; }

        public NumberAnswerDetailAttribute(string number) : base(AttributeType.NUMBER, null)
        {
            Number = number;
        }

        public override IAnswerDetailAttribute Clone()
        {
            var clone = (NumberAnswerDetailAttribute)base.Clone();
            clone.Number = Number;
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected override bool EqualsInternal(IAnswerDetailAttribute other)
        {
            var otherAttribute = other as INumberAnswerDetailAttribute;
            return otherAttribute != null && otherAttribute.Number == Number;
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Type, Number);
        }

        public int GetNumber()
        {
            int num = 0;
            // Accepts 1 to 999 with no leading zero, or an empty match: "12" gives 12, while "0",
            // "012", "1000", "-3" and " 5" all fail and give 0.
            const string Pattern = "^([1-9][0-9]{0,2})?$";
            // Null, empty or blank text short-circuits to 0 before the regex runs; at most three
            // digits keep int.Parse in range.
            if (!string.IsNullOrWhiteSpace(Number) && Regex.Match(Number, Pattern).Success)
            {
                num = int.Parse(Number);
            }
            return num;
        }

        public override int GetCountCompleted()
        {
            // Number "4" counts as 4 completed and text that fails the pattern counts as 0;
            // user-filled stays 1 and preloaded 0 from the base, since IsPreloaded is false.
            int num = GetNumber();
            return Math.Max(0, num);
        }
    }
}
