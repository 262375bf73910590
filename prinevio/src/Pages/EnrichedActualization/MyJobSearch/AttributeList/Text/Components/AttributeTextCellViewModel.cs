/*
 * Wraps one text answer attribute as a read-only list cell model. The constructor copies the
 * attribute's text into the label and the accessible name, and fixes the select command and the
 * last-item flag for the life of the cell.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Utils.Accessibility;
using GalaSoft.MvvmLight;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text.Components
{
    public class AttributeTextCellViewModel : ViewModelBase, IAttributeCellViewModel
    {
        public AttributeTextCellViewModel(ITextAnswerDetailAttribute textAttribute, ICommand selectCommand, bool isLastItem) {
            Label = textAttribute.Text;
            // The null-conditional call leaves AccessibilityName null when the attribute has no
            // text, instead of throwing.
            AccessibilityName = Label?.FormatAccessible();
            SelectCommand = selectCommand;
            Answer = textAttribute;
            IsLastItem = isLastItem;
        }

        public string Label { get; }
        public string AccessibilityName { get; }
        public ICommand SelectCommand { get; }
        public IAnswerDetailAttribute Answer { get; }
        public bool IsLastItem { get; }

        /// <summary>
        /// Has no body because every value here is read-only and set once in the constructor, so
        /// nothing needs updating before leaving.
        /// </summary>
        public void DoBeforeLeave() {
        }
    }
}
