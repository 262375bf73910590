/*
 * Turns a list of job-search answer attributes into the view models shown in the summary.
 * CreateAll drops hidden preloaded attributes and hands most others to Create one at a time. It
 * holds back two kinds: preloaded number attributes, which are merged into a single view model,
 * and a plain number attribute. Both are appended after everything else. Create maps each
 * attribute's runtime type to its view model and casts the referential to the type that view model
 * expects.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class JobSearchAttributeViewModelFactory : IJobSearchAttributeViewModelFactory
    {
        public IList<IJobSearchAttributeViewModel> CreateAll(IList<IAnswerDetailAttribute> attributes, IReferentialAttribute referential)
        {
            var listJobSearchAttributeViewModel = new List<IJobSearchAttributeViewModel>();

            var preloadedAttributes = new List<IPreloadedNumberAnswerDetailAttribute>();
            INumberAnswerDetailAttribute number = null;

            // Computed over the whole input, hidden attributes included, and passed to every view
            // model built here, so a number title can gain the preloaded complement even when only
            // hidden attributes are preloaded.
            var hasPreloadedAttribute = attributes.Any(attribute => attribute.IsPreloaded);

            foreach (var attribute in attributes)
            {
                if (attribute is IHiddenPreloadedAnswerDetailAttribute)
                {
                    continue;
                }

                // The preloaded-number check comes before the plain-number check, so an attribute
                // matching both is grouped rather than treated as the single number.
                if (attribute is IPreloadedNumberAnswerDetailAttribute preloadedNumberAttribute)
                {
                    preloadedAttributes.Add(preloadedNumberAttribute);

                    continue;
                }

                if (attribute is INumberAnswerDetailAttribute numberAttribute)
                {
                    // Only one plain number is kept: if several appear, each overwrites the
                    // previous and the last one wins.
                    number = numberAttribute;
                    continue;
                }

                listJobSearchAttributeViewModel.Add(Create(attribute, referential, hasPreloadedAttribute));
            }

            if (!preloadedAttributes.IsNullOrEmpty())
            {
                listJobSearchAttributeViewModel.Add(new PreloadedNumberAttributeViewModel(preloadedAttributes, referential as INumberReferentialAttribute));
            }

            // The number is added last, and only when its text is non-empty.
            if (number != null && !string.IsNullOrEmpty(number.Number))
            {
                listJobSearchAttributeViewModel.Add(Create(number, referential, hasPreloadedAttribute));
            }

            return listJobSearchAttributeViewModel;
        }

        public IJobSearchAttributeViewModel Create(IAnswerDetailAttribute attribute, IReferentialAttribute attributeReferential, bool hasPreloadedAttribute)
        {
            // Cases are tested in order, so the first matching interface decides the view model;
            // any other type gives null.
            switch (attribute)
            {
                case ICheckboxAnswerDetailAttribute checkbox:
                    return new CheckboxAttributeViewModel(checkbox, attributeReferential as ICheckboxReferentialAttribute);

                case IDoubleTextAnswerDetailAttribute doubleText:
                    return new DoubleTextAttributeViewModel(doubleText);

                case INumberAnswerDetailAttribute number:
                    return new NumberAttributeViewModel(number, attributeReferential as INumberReferentialAttribute, hasPreloadedAttribute);

                case IPeriodAnswerDetailAttribute period:
                    return new PeriodAttributeViewModel(period);

                case ITextAnswerDetailAttribute text:
                    return new TextAttributeViewModel(text);

                case ITextPeriodAnswerDetailAttribute textPeriod:
                    return new TextPeriodAttributeViewModel(textPeriod);

                default:
                    return null;
            }
        }
    }
}
