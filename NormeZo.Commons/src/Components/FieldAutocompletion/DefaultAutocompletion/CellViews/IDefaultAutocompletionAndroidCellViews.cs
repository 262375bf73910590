using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace NormeZo.Commons.Components.FieldAutocompletion.DefaultAutocompletion.CellViews
{
    /// <summary>
    /// Android cells of plain-text suggestions, implemented by the platform.
    /// </summary>
    public interface IDefaultAutocompletionAndroidCellViews : IAutocompletionCellViews, IZaltevanNativeListViewAndroidCellViews
    {
    }
}
