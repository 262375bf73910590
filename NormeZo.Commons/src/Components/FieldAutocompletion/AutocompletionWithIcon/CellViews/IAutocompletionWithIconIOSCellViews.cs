using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.CellViews
{
    /// <summary>
    /// iOS cells of suggestions with an icon, implemented by the platform.
    /// </summary>
    public interface IAutocompletionWithIconIOSCellViews : IAutocompletionCellViews, IZaltevanNativeListViewIphoneCellViews
    {
    }
}
