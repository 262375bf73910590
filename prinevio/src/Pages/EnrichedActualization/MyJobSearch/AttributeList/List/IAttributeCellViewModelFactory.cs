/*
 * Builds a cell for one job-search attribute from the user's answer and its referential
 * definition, plus a select command, a last-item flag and whether the list holds a preloaded
 * attribute. The last-item value cannot be changed later through IAttributeCellViewModel, whose
 * IsLastItem has only a getter.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using Xamarin.Forms;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List
{
    public interface IAttributeCellViewModelFactory
    {
        IAttributeCellViewModel Create(IAnswerDetailAttribute attribute,
                                                IReferentialAttribute referentialAttribute,
                                                ICommand selectCommand,
                                                bool isLastItem,
                                                bool hasPreloadedAttribute);
    }
}
