/*
 * Presents one text-and-period answer attribute as a list cell, working out its title, subtitle
 * and accessibility label once in the constructor.
 */
using System.Text;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod.Components
{
    public class AttributeTextPeriodCellViewModel : ViewModelBase, IAttributeCellViewModel
    {
        public IAnswerDetailAttribute Answer { get; }

        public string Title { get; }

        public string SubTitle { get; }

        public string AccessibilityLabel { get; }

        public bool IsLastItem { get; }

        public ICommand SelectCommand { get; }

        public AttributeTextPeriodCellViewModel(
            ITextPeriodAnswerDetailAttribute textPeriodAttribute, ICommand selectCommand, bool isLastItem)
        {
            Answer = textPeriodAttribute;
            SelectCommand = selectCommand;
            IsLastItem = isLastItem;

            // Blank text moves the period into the title. Example: text "Salon" with both dates
            // gives Title "Salon" and the formatted period as SubTitle; blank text with the same
            // dates gives the period as Title and an empty SubTitle.
            if (string.IsNullOrWhiteSpace(textPeriodAttribute.Text))
            {
                Title = BuildPeriod(textPeriodAttribute);
                SubTitle = string.Empty;
            }
            else
            {
                Title = textPeriodAttribute.Text;
                SubTitle = BuildPeriod(textPeriodAttribute);
            }

            AccessibilityLabel = BuildAccessibilityLabel();
        }

        /// <summary>
        /// With no begin date the result is empty even if an end date is set; a begin date alone
        /// uses the single-date format, and having both dates uses the period format.
        /// </summary>
        private string BuildPeriod(ITextPeriodAnswerDetailAttribute attribute)
        {
            if (!attribute.DateBegin.HasValue)
            {
                return string.Empty;
            }

            return attribute.DateEnd.HasValue
                ? string.Format(AppResources.DacMyJobSearchAttributePeriod, attribute.DateBegin, attribute.DateEnd)
                : string.Format(AppResources.DacMyJobSearchAttributeDate, attribute.DateBegin);
        }

        private string BuildAccessibilityLabel()
        {
            // SubTitle is appended after Title with a space separator, and the combined text then
            // goes through FormatAccessible.
            return new StringBuilder().Append(Title).AppendWithSeparator(SubTitle, " ", true).ToString().FormatAccessible();
        }

        public void DoBeforeLeave()
        {
        }
    }
}
