/*
 * Declares an action sheet that offers a collection of appointment cancel reasons and hands the
 * chosen reason to an asynchronous callback.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Services.AppointmentMaking.ActionSheets
{
    public interface ISelectCancelReasonActionSheetService
    {
        bool IsShowing { get; }

        Task Show(ICollection<AppointmentCancelReason> reasons, System.Func<AppointmentCancelReason, Task> cancelReasonSelectedCallback);

        Task DismissActionSheet();
    }
}
