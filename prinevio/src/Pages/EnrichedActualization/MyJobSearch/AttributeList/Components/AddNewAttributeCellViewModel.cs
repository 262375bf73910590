/*
 * A list cell view model for an "add" entry rather than an answer: it holds the command to run and
 * a label, and has no answer of its own. CellText raises a change notification only when the new
 * value differs, so a later label change updates bound views.
 */
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components
{
    public class AddNewAttributeCellViewModel : ViewModelBase, IAttributeCellViewModel
    {
        private string _cellText;

        public AddNewAttributeCellViewModel(ICommand addCommand, string label)
        {
            AddNewItemCommand = addCommand;
            CellText = label;
        }

        public bool IsLastItem { get; set; }
        /// <summary>
        /// Always null for this cell type, so any code that reads Answer from a cell must allow for
        /// null.
        /// </summary>
        public IAnswerDetailAttribute Answer => null;

        public ICommand AddNewItemCommand { get; }
        public string CellText
        {
            get
            {
                return _cellText;
            }
            set
            {
                if (_cellText != value)
                {
                    _cellText = value;
                    RaisePropertyChanged(nameof(CellText));
                }
            }
        }

        /// <summary>
        /// Left empty; this cell has nothing to finish before the page is left.
        /// </summary>
        public void DoBeforeLeave()
        {

        }

    }
}
