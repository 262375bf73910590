/*
 * Type choice view model. For each of agency, phone and visio, it exposes an enabled flag, a
 * next-appointment label and that label's Xamarin.Forms colour. It also exposes a loading context,
 * a choice command, a footer flag and a reminder label.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Component.Loading;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    public interface IAppointmentTypeChoiceViewModel : IPeViewModelBase
    {
        void Init();
        ICommand TypeChoiceCommand { get; }
        ILoadingViewViewModel LoadingContext { get; }
        bool IsInAgencyEnabled { get; }
        bool IsByPhoneCallEnabled { get; }
        bool IsByVisioEnabled { get; }
        bool IsInformationFooterVisible { get; }
        string NextAgencyAppointmentLabel { get; }
        string NextVisioAppointmentLabel { get; }
        string NextPhoneAppointmentLabel { get; }
        Color NextAgencyAppointmentTextColor { get; }
        Color NextPhoneAppointmentTextColor { get; }
        Color NextVisioAppointmentTextColor { get; }
        string ReminderLabel { get; }
    }
}
