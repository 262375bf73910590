using System;
using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace NormeZo.Commons.Components.FieldAutocompletion
{
    /// <summary>
    /// Cells of a suggestions list; they report a suggestion touched (TouchDown), let go without
    /// picking (TouchCancel) and picked (Selected).
    /// </summary>
    public interface IAutocompletionCellViews : IZaltevanNativeListViewCellViews
    {
        event Action<ISuggestion> Selected;

        event Action<ISuggestion> TouchDown;

        event Action<ISuggestion> TouchCancel;
    }
}
