/*
 * Maps each row's cell view model to a cell type by switching over six attribute view model types,
 * with the add-new cell as the fallback.
 */
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.PreloadedNumber.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components
{
    /// <summary>
    /// Picks the attribute list cell from the kind of cell view model. The list recycles its
    /// cells, so each kind always gets the same template instance.
    /// </summary>
    public class AttributeCellDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template is created once with the selector and handed out again on every call.
        /// </summary>
        readonly DataTemplate _doubleTextTemplate = new DataTemplate(typeof(AttributeDoubleTextViewCell));
        readonly DataTemplate _numberTemplate = new DataTemplate(typeof(AttributeNumberViewCell));
        readonly DataTemplate _periodTemplate = new DataTemplate(typeof(AttributePeriodViewCell));
        readonly DataTemplate _preloadedNumberTemplate = new DataTemplate(typeof(AttributePreloadedNumberViewCell));
        readonly DataTemplate _textTemplate = new DataTemplate(typeof(AttributeTextViewCell));
        readonly DataTemplate _textPeriodTemplate = new DataTemplate(typeof(AttributeTextPeriodViewCell));
        readonly DataTemplate _addNewTemplate = new DataTemplate(typeof(AddNewAttributeViewCell));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The cases are tested in order and also match subclasses. A type that derives from
            // another listed type must therefore sit above its base, or the compiler rejects that
            // case as already handled.
            switch (item)
            {
                case AttributeDoubleTextCellViewModel _:
                    return _doubleTextTemplate;
                case AttributeNumberCellViewModel _:
                    return _numberTemplate;
                case AttributePeriodCellViewModel _:
                    return _periodTemplate;
                case AttributePreloadedNumberCellViewModel _:
                    return _preloadedNumberTemplate;
                case AttributeTextCellViewModel _:
                    return _textTemplate;
                case AttributeTextPeriodCellViewModel _:
                    return _textPeriodTemplate;
                // Null and every item whose type is not listed above get the add-new template, not
                // only add-new view models.
                default:
                    return _addNewTemplate;
            }
        }
    }
}
