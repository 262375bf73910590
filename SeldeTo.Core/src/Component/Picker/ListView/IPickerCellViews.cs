/*
 * Declares the setters a picker's cell views receive: callbacks for selecting an item or a
 * section, section and cell styles, and an autocomplete highlighter.
 */
namespace SeldeTo.Core.Component.Picker.ListView
{
    using System;
    using SeldeTo.Core.Component.Picker.Styles;
    using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
    using NormeZo.Commons.Components.ZaltevanListView;

    public interface IPickerCellViews : IZaltevanListViewCellViews
    {
        /// <summary>
        /// These members are write-only, so the values handed in cannot be read back through this
        /// interface.
        /// </summary>
        Action<IZaltevanListViewDataItem> Selected { set; }
        Action<IZaltevanListViewDataSection> SelectedSection { set; }
        PickerSectionViewStyle SectionViewStyle { set; }
        PickerCellViewStyle CellViewStyle { set; }
        IAutocompleteHighlighter AutocompleteHighlighter { set; }
    }
}
