/*
 * Wraps one cancellation reason for a bindable list. The reason and its Label are copied at
 * construction and never change. IsCancellingAppointment is a settable flag that starts false and
 * notifies bindings only when its value actually changes.
 */
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails.Components
{
    public class CancelReasonItem : ViewModelBase
    {
        public AppointmentCancelReason CancelReason { get; }

        // labels
        public string ItemLabel { get; }

        // bindable attributes
        public bool IsCancellingAppointment
        {
            get => _isCancellingAppointment;
            set
            {
                if (_isCancellingAppointment != value)
                {
                    _isCancellingAppointment = value;
                    RaisePropertyChanged(nameof(IsCancellingAppointment));
                }
            }
        }
        private bool _isCancellingAppointment;

        public CancelReasonItem(AppointmentCancelReason reason)
        {
            CancelReason = reason;
            ItemLabel = reason.Label;
            IsCancellingAppointment = false;
        }
    }
}
