/*
 * Picks the list cell template from the runtime type of each item, so mail rows, month headers and
 * the load-next row share one list. The templates are built once in a static table, so each type
 * always gets the same instance back.
 */
using System;
using NormeZo.Utils.Converters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Mail.List.ListItems
{
    public class MailOrSectionDataTemplateSelector : DataTemplateSelector
    {
        private static readonly Mapper<Type, DataTemplate> _dataTemplateMapper = 
            new Mapper<Type, DataTemplate>
        {
            { typeof(MailItemViewModel), new DataTemplate(typeof(MailItemViewCell)) },
            { typeof(MailSectionViewModel), new DataTemplate(typeof(MailSectionViewCell)) },
            { typeof(MailLoadNextViewModel), new DataTemplate(typeof(MailLoadNextViewCell)) },
        };

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return _dataTemplateMapper.To(item.GetType());
        }
    }
}
