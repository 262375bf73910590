/*
 * Builds a detail cell from a referential entry, its answer detail, and the command the cell
 * exposes as SelectCommand.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
    public interface IDetailCellViewModelFactory
    {
        IDetailCellViewModel Create(IReferentialDetail question, IJobSearchAnswerDetail answerDetail, ICommand selectCommand);
    }
}
