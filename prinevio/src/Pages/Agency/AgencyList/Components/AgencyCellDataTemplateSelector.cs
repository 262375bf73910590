/*
 * Chooses the cell template for each agency list item from its runtime type. Title view models get
 * the title cell, separator view models get the separator cell, and agency view models get the
 * agency cell. The mapping is static, so every selector instance shares the same three
 * DataTemplate objects.
 */
using System;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Agency;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Title;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Separator;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components
{
    public class AgencyCellDataTemplateSelector: DataTemplateSelector
    {
        private static readonly NormeZo.Utils.Converters.Mapper<System.Type, DataTemplate> _dataTemplateMapper
            = new NormeZo.Utils.Converters.Mapper<System.Type, DataTemplate>
            {
                {
                    typeof(AgencyListTitleViewModel),
                    new DataTemplate(typeof(AgencyListTitleViewCell))
                },
                {
                    typeof(AgencyListSeparatorViewModel),
                    new DataTemplate(typeof(AgencyListSeparatorViewCell))
                },
                {
                    typeof(AgencyViewModel),
                    new DataTemplate(typeof(AgencyViewCell))
                }
            };

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The lookup key is item.GetType(), the exact runtime type, so a null item throws
            // before any lookup.
            return _dataTemplateMapper.To(item.GetType());
        }
    }
}
