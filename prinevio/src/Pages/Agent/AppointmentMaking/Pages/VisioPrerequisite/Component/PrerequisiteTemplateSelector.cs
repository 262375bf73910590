/*
 * Chooses the view for each prerequisite item by the item's runtime type. A static table built
 * once pairs each view model with its view, covering phone and computer items.
 */
using NormeZo.Utils.Converters;
using System;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component
{
    public class PrerequisiteTemplateSelector : DataTemplateSelector
    {
        private readonly static Mapper<Type, DataTemplate> _dataTemplateMapper;
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The key is the item's exact runtime type, not a base type or interface it
            // implements. A null item throws NullReferenceException at GetType.
            return _dataTemplateMapper.To(item.GetType());
        }

        /// <summary>
        /// Runs once before first use, so every selector instance shares one table and the same
        /// DataTemplate objects.
        /// </summary>
        static PrerequisiteTemplateSelector()
        {
            Mapper<Type, DataTemplate> mapper = new Mapper<Type, DataTemplate>();
            mapper.Add(typeof(PrerequisitePhoneViewModel), new DataTemplate(typeof(PrerequisitePhoneView)));
            mapper.Add(typeof(PrerequisiteComputerViewModel), new DataTemplate(typeof(PrerequisiteComputerView)));
            _dataTemplateMapper = mapper;
        }
    }
}
