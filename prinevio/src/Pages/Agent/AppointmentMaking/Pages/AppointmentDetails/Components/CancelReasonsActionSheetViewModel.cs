/*
 * Backs an action sheet that lists appointment cancel reasons. Init wraps each reason in a
 * CancelReasonItem and stores the two callbacks. SelectItemCommand marks the chosen item as
 * cancelling while the selection callback runs, and CloseCommand hands off to the close callback.
 * Init must run before either command executes, because both commands invoke the callbacks it
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails.Components
{
    public class CancelReasonsActionSheetViewModel
    {
        private Func<AppointmentCancelReason, Task> _selectCallback;
        private Func<Task> _closeCallback;

        private ICommand _selectItemCommand;
        private ICommand _closeCommand;

        public void Init(
            ICollection<AppointmentCancelReason> reasons,
            Func<AppointmentCancelReason, Task> selectItemCallback,
            Func<Task> closeCallback)
        {
            _selectCallback = selectItemCallback;
            _closeCallback = closeCallback;
            // The list is rebuilt on every call, so calling Init again replaces the shown items
            // with those of the new reasons.
            CancelReasonItems = CreateItems(reasons);
        }

        private ICollection<CancelReasonItem> CreateItems(
            ICollection<AppointmentCancelReason> reasons)
        {
            return reasons
                .Select(reason =>
                {
                    return new CancelReasonItem(reason);
                })
                .ToList();
        }

        public ICollection<CancelReasonItem> CancelReasonItems { get; private set; }

        /// <summary>
        /// The command is created on first read and reused after that. It runs under the command
        /// domain constant from AppointmentDetailsViewModel, while CloseCommand uses "default".
        /// </summary>
        public ICommand SelectItemCommand => _selectItemCommand = _selectItemCommand ?? new ExclusiveCommand<CancelReasonItem>(
            async item =>
            {
                await SelectItem(item);
            },
            AppointmentDetailsViewModel.CANCEL_APPOINTMENT_COMMAND_DOMAIN);

        private async Task SelectItem(CancelReasonItem item)
        {
            try
            {
                // The finally block resets the flag even when the callback throws, so the item
                // never stays stuck in its cancelling state.
                item.IsCancellingAppointment = true;
                await _selectCallback.Invoke(item.CancelReason);
            }
            finally
            {
                item.IsCancellingAppointment = false;
            }
        }

        public ICommand CloseCommand => _closeCommand = _closeCommand ?? new ExclusiveCommand(
            async () =>
            {
                await _closeCallback.Invoke();
            },
            "default");
    }
}
