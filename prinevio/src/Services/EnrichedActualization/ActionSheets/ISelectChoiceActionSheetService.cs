/*
 * Action sheet that shows a titled list of string choices and passes an int for the selection to
 * an async callback; it can also be dismissed and reports whether it is showing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.EnrichedActualization.ActionSheets
{
    public interface ISelectChoiceActionSheetService
    {
        Task ShowChoicesActionSheet(string title, List<string> choices, System.Func<int, Task> onSelectionCallback);

        Task DismissActionSheet();

        bool IsShowing { get; }
    }
}
