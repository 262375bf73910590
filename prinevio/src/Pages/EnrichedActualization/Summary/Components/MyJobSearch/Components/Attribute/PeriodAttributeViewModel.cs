/*
 * Formats a period answer as a title. The format resource is picked once, at construction: one for
 * a single start date, another when an end date is present.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class PeriodAttributeViewModel : JobSearchAttributeViewModel
    {
        private readonly IPeriodAnswerDetailAttribute _attribute;
        private readonly string _periodFormat;

        public PeriodAttributeViewModel(IAnswerDetailAttribute attribute) : base(attribute)
        {
            _attribute = attribute as IPeriodAnswerDetailAttribute;

            var hasDateEnd = _attribute?.DateEnd != null;
            // Both dates are always passed to string.Format; the chosen format decides whether the
            // end date appears.
            _periodFormat = hasDateEnd
                                ? AppResources.JobSearchAttributeSummaryPeriodTwoDates
                                : AppResources.JobSearchAttributeSummaryPeriodDate;
        }

        protected override string GetTitle()
        {
            return string.Format(_periodFormat, _attribute.DateBegin, _attribute.DateEnd);
        }

        protected override string GetAccessibleTitle()
        {
            // The accessible variant changes the format key itself before formatting, rather than
            // the formatted result.
            return string.Format(_periodFormat.FormatKeyForAccessible(), _attribute.DateBegin, _attribute.DateEnd);
        }
    }
}
