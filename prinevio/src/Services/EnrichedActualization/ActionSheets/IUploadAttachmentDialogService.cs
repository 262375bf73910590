/*
 * Action sheet for attachment upload that delivers the selection as DacAttachmentData to an async
 * callback; it can also be dismissed and reports whether it is showing.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.Data;

namespace prinevio.Sources.Services.EnrichedActualization.ActionSheets
{
    public interface IUploadAttachmentDialogService
    {
        bool IsShowing { get; }

        Task ShowChoicesActionSheet(System.Func<DacAttachmentData, Task> onSelectionCallback);

        Task DismissActionSheet();
    }
}
