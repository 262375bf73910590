/*
 * Summary view model exposing each detail of the appointment: type, subject, start time, duration
 * in whole minutes, address, deaf help, comment, email and phone. It also exposes reminder state,
 * including whether a reminder must be chosen and which channel is set, a confirm flag, and
 * commands for choosing a reminder and continuing.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary
{
    public interface IAppointmentSummaryViewModel : IPeViewModelBase
    {
        AppointmentType AppointmentType { get; }

        string AppointmentSubjectLabel { get; }

        DateTime AppointmentStartDateTime { get; }

        int AppointmentDurationInMinutes { get; }

        string AppointmentAddressLabel { get; }

        DeafHelpAssistance AppointmentDeafHelpAssistance { get; }

        string AppointmentComment { get; }

        string AppointmentEmail { get; }

        string AppointmentPhone { get; }

        bool HasReminder { get; }

        bool MustSelectReminder { get; }

        ReminderType ReminderType { get; }

        bool CanConfirm { get; }

        ICommand SelectReminderChoiceCommand { get; }

        ICommand ContinueCommand { get; }

        void Init();
    }
}
