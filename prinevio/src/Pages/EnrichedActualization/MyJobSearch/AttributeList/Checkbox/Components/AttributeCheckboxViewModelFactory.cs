/*
 * Builds one checkbox view model per referential choice, copying its label and code and passing
 * the flags and command through unchanged.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox.Components
{
    public class AttributeCheckboxViewModelFactory : IAttributeCheckboxViewModelFactory
    {
        /// <summary>
        /// The choice is dereferenced directly, so a null choice throws.
        /// </summary>
        public IAttributeCheckboxViewModel Create(ICheckboxChoiceItem referentialChoice, bool isPreloaded, bool isInitiallySelected, ICommand selectCommand) =>
            new AttributeCheckboxViewModel(referentialChoice.Label, referentialChoice.Code, isPreloaded, isInitiallySelected, selectCommand);
    }
}
