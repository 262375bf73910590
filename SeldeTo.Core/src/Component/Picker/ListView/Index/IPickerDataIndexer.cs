/*
 * Declares how an item maps to its section title and its side-index title.
 */
namespace SeldeTo.Core.Component.Picker.ListView.Index
{
    using System;

    public interface IPickerDataIndexer
    {
        String SectionTitleForItem(object item);
        String SideIndexSectionTitleForItem(object item);
    }
}
