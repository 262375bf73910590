/*
 * Declares a picker list item that exposes its underlying model object.
 */
namespace SeldeTo.Core.Component.Picker.ListView
{
    using NormeZo.Commons.Components.ZaltevanListView;

    public interface IPickerViewDataItem : IZaltevanListViewDataItem
    {
        object Model { get; }
    }
}
