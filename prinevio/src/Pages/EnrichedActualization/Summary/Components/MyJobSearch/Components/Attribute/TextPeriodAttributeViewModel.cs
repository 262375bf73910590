/*
 * Titles a text answer that may carry a period: the text comes first, followed by " - " and the
 * formatted dates when a start date exists.
 */
using System;
using System.Text;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class TextPeriodAttributeViewModel : JobSearchAttributeViewModel
    {
        private const string TITLE_SEPARATOR = " - ";

        private readonly ITextPeriodAnswerDetailAttribute _attribute;
        private readonly string _periodFormat;

        public TextPeriodAttributeViewModel(IAnswerDetailAttribute attribute) : base(attribute)
        {
            _attribute = attribute as ITextPeriodAnswerDetailAttribute;

            // The format is fixed here, so a later change to DateEnd would not switch formats.
            var hasDateEnd = _attribute?.DateEnd != null;
            _periodFormat = hasDateEnd
                                ? AppResources.JobSearchAttributeSummaryPeriodTwoDates
                                : AppResources.JobSearchAttributeSummaryPeriodDate;
        }

        protected override string GetTitle()
        {
            var title = new StringBuilder(_attribute.Text);

            // With no start date, the title is the text alone, even if an end date is set.
            if (_attribute.DateBegin != null)
            {
                string period = string.Format(_periodFormat, _attribute.DateBegin, _attribute.DateEnd);
                // For example, text "Workshop" with a start date gives "Workshop - " followed by
                // the formatted period.
                title.AppendWithSeparator(period, TITLE_SEPARATOR, true);
            }

            return title.ToString();
        }

        protected override string GetAccessibleTitle()
        {
            // A null Text gives an empty builder instead of throwing, because of the
            // null-conditional call.
            var title = new StringBuilder(_attribute.Text?.FormatAccessible());

            if (_attribute.DateBegin != null)
            {
                string period = string.Format(_periodFormat.FormatKeyForAccessible(), _attribute.DateBegin, _attribute.DateEnd);
                title.AppendWithSeparator(period, TITLE_SEPARATOR, true);
            }

            return title.ToString();
        }
    }
}
