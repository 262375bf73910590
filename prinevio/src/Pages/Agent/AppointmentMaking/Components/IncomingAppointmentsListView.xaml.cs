/*
 * Each list item shows one appointment: the item view model holds the appointment together with a
 * select command, and the item view copies the appointment's fields into an inner AppointmentView
 * whenever its binding context changes. Tapping the item runs that command with the appointment as
 * its parameter.
 */
using SeldeTo.Core.Localization;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Model.AppointmentMaking.Data;
using GalaSoft.MvvmLight;
using System.Windows.Input;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
    public partial class IncomingAppointmentsListView : StackLayout
    {
        public IncomingAppointmentsListView()
        {
            InitializeComponent();
        }
    }

    public class IncomingAppointmentTemplateItemView : ClickableContentView
    {
        public IncomingAppointmentTemplateItemView() : base()
        {
            // The inner view is created once here, and OnBindingContextChanged relies on Content
            // still being an AppointmentView.
            Content = new AppointmentView();
            PressedContentOpacity = 0.6;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // If the context is not this item view model (for example null), nothing is updated,
            // so the fields and command set earlier stay as they were.
            if (Content is AppointmentView appointmentView &&
                BindingContext is IncomingAppointmentTemplateItemViewModel viewModel)
            {
                appointmentView.Type = viewModel.Appointment.Type;
                appointmentView.SubjectText = viewModel.Appointment.SubjectLabel;
                appointmentView.CommentText = viewModel.Appointment.Comment;
                appointmentView.Date = viewModel.Appointment.StartDateTime;
                appointmentView.Duration = viewModel.Appointment.DurationInMinutes;
                // A tap passes the bound Appointment itself to the shared select command.
                ClickedCommand = viewModel.SelectCommand;
                ClickedCommandParameter = viewModel.Appointment;
            }
        }

    }

    public class IncomingAppointmentTemplateItemViewModel : ViewModelBase
    {
        public IncomingAppointmentTemplateItemViewModel(Appointment appointment, ICommand selectCommand)
        {
            Appointment = appointment;
            SelectCommand = selectCommand;
        }

        /// <summary>
        /// Both properties are get-only and raise no change notifications, so the item view reads
        /// them only when its binding context changes.
        /// </summary>
        public Appointment Appointment { get; }
        public ICommand SelectCommand { get; }
    }
}
