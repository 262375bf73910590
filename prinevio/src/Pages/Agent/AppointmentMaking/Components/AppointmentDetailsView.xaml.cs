/*
 * Shows one appointment's details in a layout whose labels, images and child sections are declared
 * in the companion XAML. Each bindable property has a change callback that pushes the new value
 * into one named element, so bound data reaches the screen without a view model on the layout.
 * Start time and duration both feed one formatted date label and are combined only once both hold
 * real values. The appointment type controls the label, the image and whether the video section is
 * shown.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Utils;
using System;
using System.Windows.Input;
using NormeZo.UIComponents.Views.Images;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentDetailsView : StackLayout
    {
        /// <summary>
        /// The default is None, and Xamarin.Forms runs the change callback only when the stored
        /// value changes. Until a different type is set, the type label, image and video section
        /// keep whatever the XAML gives them.
        /// </summary>
        public static readonly BindableProperty AppointmentTypeProperty =
                BindableProperty.Create(nameof(AppointmentType), typeof(AppointmentType), typeof(AppointmentDetailsView), AppointmentType.None, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((AppointmentDetailsView)bindable).UpdateAppointmentType((AppointmentType)newValue);
                });

        /// <summary>
        /// The text is copied as-is into the subject label, so setting null or an empty string
        /// blanks it.
        /// </summary>
        public static readonly BindableProperty SubjectProperty =
               BindableProperty.Create(nameof(Subject), typeof(string), typeof(AppointmentDetailsView), default, propertyChanged: (bindable, oldValue, newValue) =>
               {
                   ((AppointmentDetailsView)bindable).SubjectLabel.Text = (string)newValue;
               });

        /// <summary>
        /// Start time and duration share one callback, which reads both current values rather than
        /// the incoming one. This means they can be set in either order.
        /// </summary>
        public static readonly BindableProperty StartDateTimeProperty =
               BindableProperty.Create(nameof(StartDateTime), typeof(DateTime), typeof(AppointmentDetailsView), default(DateTime), propertyChanged: (bindable, oldValue, newValue) =>
               {
                   ((AppointmentDetailsView)bindable).UpdateFormatedDate();
               });

        public static readonly BindableProperty DurationInMinutesProperty =
               BindableProperty.Create(nameof(DurationInMinutes), typeof(int), typeof(AppointmentDetailsView), 0, propertyChanged: (bindable, oldValue, newValue) =>
               {
                   ((AppointmentDetailsView)bindable).UpdateFormatedDate();
               });

        public static readonly BindableProperty AddressProperty =
                BindableProperty.Create(nameof(Address), typeof(string), typeof(AppointmentDetailsView), default, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((AppointmentDetailsView)bindable).SectionAddress.Text = (string)newValue;
                });

        public static readonly BindableProperty ContactProperty =
            BindableProperty.Create(nameof(Contact), typeof(string), typeof(AppointmentDetailsView), default, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AppointmentDetailsView)bindable).SectionContact.Text = (string)newValue;
            });

        public static readonly BindableProperty MyPhoneNumberProperty =
            BindableProperty.Create(nameof(MyPhoneNumber), typeof(string), typeof(AppointmentDetailsView), default, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AppointmentDetailsView)bindable).SectionMyPhoneNumber.Text = (string)newValue;
            });

        /// <summary>
        /// The command is not run here; it is handed on to the video section, which owns the
        /// control that triggers it.
        /// </summary>
        public static readonly BindableProperty VisioPdfCommandProperty =
            BindableProperty.Create(nameof(VisioPdfCommand), typeof(ICommand), typeof(AppointmentDetailsView), default, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AppointmentDetailsView)bindable).SectionVisio.VisioPdfCommand = (ICommand)newValue;
            });

        /// <summary>
        /// The enum is turned into display text through the shared utility, so the label never
        /// shows the raw enum name.
        /// </summary>
        public static readonly BindableProperty DeafHelpAssistanceProperty =
            BindableProperty.Create(nameof(DeafHelpAssistance), typeof(DeafHelpAssistance), typeof(AppointmentDetailsView), DeafHelpAssistance.None, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AppointmentDetailsView)bindable).SectionDeafHelper.Text = AppointmentMakingUtils.GetDeafHelperLabel((DeafHelpAssistance)newValue);
            });

        public static readonly BindableProperty CommentProperty =
            BindableProperty.Create(nameof(Comment), typeof(string), typeof(AppointmentDetailsView), default, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AppointmentDetailsView)bindable).SectionComment.Text = (string)newValue;
            });

        public AppointmentType AppointmentType
        {
            get { return (AppointmentType)GetValue(AppointmentTypeProperty); }
            set { SetValue(AppointmentTypeProperty, value); }
        }

        public string Subject
        {
            get { return (string)GetValue(SubjectProperty); }
            set { SetValue(SubjectProperty, value); }
        }

        public DateTime StartDateTime
        {
            get { return (DateTime)GetValue(StartDateTimeProperty); }
            set { SetValue(StartDateTimeProperty, value); }
        }

        public int DurationInMinutes
        {
            get { return (int)GetValue(DurationInMinutesProperty); }
            set { SetValue(DurationInMinutesProperty, value); }
        }

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        public string Contact
        {
            get { return (string)GetValue(ContactProperty); }
            set { SetValue(ContactProperty, value); }
        }

        public string MyPhoneNumber
        {
            get { return (string)GetValue(MyPhoneNumberProperty); }
            set { SetValue(MyPhoneNumberProperty, value); }
        }

        public ICommand VisioPdfCommand
        {
            get { return (ICommand)GetValue(VisioPdfCommandProperty); }
            set { SetValue(VisioPdfCommandProperty, value); }
        }

        public DeafHelpAssistance DeafHelpAssistance
        {
            get { return (DeafHelpAssistance)GetValue(DeafHelpAssistanceProperty); }
            set { SetValue(DeafHelpAssistanceProperty, value); }
        }

        public string Comment
        {
            get { return (string)GetValue(CommentProperty); }
            set { SetValue(CommentProperty, value); }
        }

        /// <summary>
        /// This creates the named elements that every change callback writes to. The callbacks rely
        /// on it having run before any property is set.
        /// </summary>
        public AppointmentDetailsView()
        {
            InitializeComponent();
        }

        void UpdateAppointmentType(AppointmentType appointmentType)
        {
            // This reads the stored property while the next lines use the parameter. The two agree
            // because the callback runs after the new value is stored. The video section is
            // visible only for the Visio type.
            SectionVisio.IsVisible = AppointmentType == AppointmentType.Visio;
            AppointmentTypeLabel.Text = AppointmentMakingUtils.GetAppointmentTypeLabel(appointmentType);
            AppointmentTypeImage.Source = AppointmentMakingUtils.GetAppointmentTypeImageSourceWithBlueBackground(appointmentType);
        }

        void UpdateFormatedDate()
        {
            // The date label is written only when both inputs are set. For example, if
            // StartDateTime is set first while the duration is still 0, nothing is written; when
            // the duration then becomes 30, both values are passed to the formatter. If either
            // value later goes back to its default, the previous text stays on screen.
            if (StartDateTime != default && DurationInMinutes != 0)
            {
                FormatedDate.Text = AppointmentMakingUtils.FormatDateText(StartDateTime, DurationInMinutes);
            }
        }
    }
}
