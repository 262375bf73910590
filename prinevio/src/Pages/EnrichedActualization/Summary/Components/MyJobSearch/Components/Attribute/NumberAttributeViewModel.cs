/*
 * Builds the title for a single number answer: the number followed by the referential label,
 * optionally prefixed by a preloaded complement, and pluralised from the numeric value.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class NumberAttributeViewModel : JobSearchAttributeViewModel
    {
        private readonly INumberAnswerDetailAttribute _attribute;
        private readonly INumberReferentialAttribute _referential;
        private readonly bool _hasPreloadedAttribute;

        public NumberAttributeViewModel(IAnswerDetailAttribute attribute, INumberReferentialAttribute referential, bool hasPreloadedAttribute) : base(attribute)
        {
            _attribute = attribute as INumberAnswerDetailAttribute;
            _referential = referential;
            _hasPreloadedAttribute = hasPreloadedAttribute;
        }

        protected override string GetTitle()
        {
            // Plurality comes from GetNumber(), while the displayed text comes from the Number
            // string.
            var singular = _attribute.GetNumber() == 1;

            var label = _hasPreloadedAttribute
                            ? string.Join(" ", AppResources.DacMyJobSearchAttributeNumberWithPreloadedComplementLabel, _referential.Label)
                            : _referential.Label;

            // Resolves the "(s)" placeholder: with label "offer(s)" and number 1 this gives "1
            // offer"; with 3 it gives "3 offers".
            label = label.Replace("(s)", singular ? string.Empty : "s");

            return string.Join(" ", _attribute.Number, label);
        }

        protected override string GetAccessibleTitle()
        {
            return Title.FormatAccessible();
        }
    }
}
