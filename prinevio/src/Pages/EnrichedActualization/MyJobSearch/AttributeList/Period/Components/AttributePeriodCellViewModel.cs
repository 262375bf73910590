/*
 * Builds a read-only cell model for one period attribute answer. The visible label and the
 * accessibility name are formatted once, from the attribute's begin date and optional end date.
 * The select command, the answer and the last-item flag are stored as given for the cell to bind.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period.Components
{
    public class AttributePeriodCellViewModel : ViewModelBase, IAttributeCellViewModel
    {
        public AttributePeriodCellViewModel(IPeriodAnswerDetailAttribute attribute, ICommand selectCommand, bool isLastItem)
        {
            // With an end date, the period format receives both dates; without one, the
            // single-date format receives only DateBegin.
            Label = attribute.DateEnd.HasValue ? string.Format(AppResources.DacMyJobSearchAttributePeriod, attribute.DateBegin, attribute.DateEnd) : string.Format(AppResources.DacMyJobSearchAttributeDate, attribute.DateBegin);
            // Uses the same choice as Label, but with the format keys first passed through
            // FormatKeyForAccessible.
            AccessibilityName = attribute.DateEnd.HasValue ? string.Format(AppResources.DacMyJobSearchAttributePeriod.FormatKeyForAccessible(), attribute.DateBegin, attribute.DateEnd) : string.Format(AppResources.DacMyJobSearchAttributeDate.FormatKeyForAccessible(), attribute.DateBegin);
            Label?.FormatAccessible();
            SelectCommand = selectCommand;
            Answer = attribute;
            IsLastItem = isLastItem;
        }

        public string Label { get; }
        public string AccessibilityName { get; }
        public ICommand SelectCommand { get; }
        public IAnswerDetailAttribute Answer { get; }
        public bool IsLastItem { get; }

        /// <summary>
        /// Nothing to do on leave: every property is get-only and fixed at construction.
        /// </summary>
        public void DoBeforeLeave()
        {
        }
    }
}
