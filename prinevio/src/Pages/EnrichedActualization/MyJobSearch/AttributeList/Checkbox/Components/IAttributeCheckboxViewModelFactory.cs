/*
 * Builds a checkbox cell from a referential choice, given whether it is preloaded, whether it
 * starts selected, and the select command the cell will expose.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox.Components
{
    public interface IAttributeCheckboxViewModelFactory
    {
        IAttributeCheckboxViewModel Create(ICheckboxChoiceItem referentialChoice,
                                                        bool isPreloaded,
                                                        bool isInitiallySelected,
                                                        ICommand selectCommand);
    }
}
