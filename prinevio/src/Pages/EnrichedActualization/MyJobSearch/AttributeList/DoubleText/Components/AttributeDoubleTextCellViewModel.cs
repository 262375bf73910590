/*
 * Builds a read-only display model for one double-text answer: the two texts become a title and
 * subtitle, an accessibility label joins them, and the select command and last-item flag are
 * stored as given. All values are computed once in the constructor, so later edits to the answer
 * are not reflected.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using System.Linq;
using System.Text;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using System.Windows.Input;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText.Components
{
    public class AttributeDoubleTextCellViewModel : ViewModelBase, IAttributeCellViewModel
    {
        public AttributeDoubleTextCellViewModel(IDoubleTextAnswerDetailAttribute doubleTextAttribute, ICommand selectCommand, bool isLastItem)
        {
            Answer = doubleTextAttribute;
            SelectCommand = selectCommand;
            IsLastItem = isLastItem;
            // A blank Text1 promotes Text2 to the title and leaves the subtitle empty. For
            // example, Text1 " " and Text2 "Paris" give Title "Paris" and SubTitle "".
            if (string.IsNullOrWhiteSpace(doubleTextAttribute.Text1))
            {
                Title = doubleTextAttribute.Text2;
                SubTitle = string.Empty;
            }
            else
            {
                Title = doubleTextAttribute.Text1;
                SubTitle = doubleTextAttribute.Text2;
            }
            // Must run after Title and SubTitle are assigned, because BuildAccessibilityLabel
            // reads both.
            AccessibilityLabel = BuildAccessibilityLabel();
        }

        public IAnswerDetailAttribute Answer { get; }

        public string Title { get;  }

        public string SubTitle { get; }

        public string AccessibilityLabel { get; }

        public bool IsLastItem { get; }

        public ICommand SelectCommand { get; }

        private string BuildAccessibilityLabel()
        {
            // Appends Title, then SubTitle with a space separator, and passes the result through
            // FormatAccessible.
            return new StringBuilder().Append(Title).AppendWithSeparator(SubTitle, " ").ToString().FormatAccessible();
        }

        public void DoBeforeLeave()
        {

        }
    }
}
