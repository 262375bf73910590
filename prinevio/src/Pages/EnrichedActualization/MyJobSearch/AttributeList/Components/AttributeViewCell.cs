using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components.Internals;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components
{
    /// <summary>
    /// Base of the attribute list cells. Each cell puts its own content in CellContent, which sits
    /// in a tappable container; cells of a list of answers get a separator, and the last item of
    /// the list gets the rounded bottom corners and no separator.
    /// </summary>
    public class AttributeViewCell : ViewCell
    {
        readonly InternalAttributeCellView _cellView;
        bool _isLastItem;
        string _accessibilityName;
        ICommand _clickedCommand;
        object _clickedCommandParameter;

        public AttributeViewCell(bool forMultipleAnswers)
        {
            _cellView = new InternalAttributeCellView(forMultipleAnswers);
            View = _cellView;
        }

        public View CellContent
        {
            get => _cellView.CellContent;
            set => _cellView.CellContent = value;
        }

        public bool IsLastItem
        {
            get => _isLastItem;
            set
            {
                _isLastItem = value;
                _cellView.SetCornerRadius(value ? UIConstants.DAC_ATTRIBUTE_BORDER_RADIUS : 0);
                _cellView.SetSeparatorColor(value ? Color.Transparent : UIConstants.SEPARATOR_COLOR);
            }
        }

        public string AccessibilityName
        {
            get => _accessibilityName;
            set
            {
                _accessibilityName = value;
                _cellView.SetAccessibilityName(value);
            }
        }

        public ICommand ClickedCommand
        {
            get => _clickedCommand;
            set
            {
                _clickedCommand = value;
                _cellView.SetClickedCommand(value);
            }
        }

        public object ClickedCommandParameter
        {
            get => _clickedCommandParameter;
            set
            {
                _clickedCommandParameter = value;
                _cellView.SetClickedCommandParameter(value);
            }
        }

        /// <summary>
        /// Answer given by the user: a check; preloaded answer: the preloaded tag, or the
        /// contested mark once the user disputes it.
        /// </summary>
        protected string TagIcon(IAnswerDetailAttribute answer)
        {
            if (!answer.IsPreloaded)
            {
                return UIConstants.DAC_MY_JOB_SEARCH_CHECK_ON_ATTRIBUTE_ICON;
            }

            return answer.IsContested
                ? UIConstants.DAC_MY_JOB_SEARCH_PRELOADED_CONTESTED_ON_ATTRIBUTE_ICON
                : UIConstants.DAC_MY_JOB_SEARCH_PRELOADED_ON_ATTRIBUTE_ICON;
        }

        /// <summary>
        /// Status read before the label: empty for an answer given by the user.
        /// </summary>
        protected string AccessibilityPrefix(IAnswerDetailAttribute answer)
        {
            return PreloadedHelper.ComputeAccessibilityPrefix(answer.IsPreloaded, answer.IsContested);
        }

        /// <summary>
        /// Action read after the label of a preloaded answer: the one a tap does, contest or
        /// withdraw the contest.
        /// </summary>
        protected string AccessibilityPostfix(IAnswerDetailAttribute answer)
        {
            if (!answer.IsPreloaded)
            {
                return string.Empty;
            }

            return answer.IsContested
                ? AppResources.DacPreloadedAttributeContestationActionUncontestLabel
                : AppResources.DacPreloadedAttributeContestationActionContestLabel;
        }
    }
}
