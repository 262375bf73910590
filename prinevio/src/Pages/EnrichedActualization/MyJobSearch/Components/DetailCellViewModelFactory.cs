/*
 * Implements IDetailCellViewModelFactory so that callers depend only on the interface. Each call
 * to Create returns a new DetailCellViewModel built from the unchanged arguments, whose answer may
 * be null.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
   public class DetailCellViewModelFactory : IDetailCellViewModelFactory
   {
      public IDetailCellViewModel Create(IReferentialDetail question, IJobSearchAnswerDetail answerDetail, ICommand selectCommand)
      {
         return new DetailCellViewModel(question, answerDetail, selectCommand);
      }
   }
}
