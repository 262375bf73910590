/*
 * Shows either a reminder-choice section or a plain no-choice section, driven by bindable
 * properties. Changes to MustSelectReminder toggle which section is visible. Email, phone, the
 * checked reminder type and the click command are pushed into the email and SMS choice rows. The
 * command is shared by both rows; the view never reads the command itself.
 */
using System.Windows.Input;
using NormeZo.UIComponents.Views.Labels;
using SeldeTo.Core.Localization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary.Components
{
    public partial class ReminderView : StackLayout
    {
        /// <summary>
        /// The lambda sits in the propertyChanging slot, so visibility updates from newValue before
        /// the new value is stored. With BindingMode.TwoWay, the binding can also flow back to the
        /// source.
        /// </summary>
        public static readonly BindableProperty MustSelectReminderProperty = BindableProperty.Create(nameof(MustSelectReminder), typeof(bool), typeof(ReminderView), false, BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((ReminderView)bindable).UpdateMustSelectReminder((bool)newValue));

        /// <summary>
        /// Also a propertyChanging callback; both rows get the same type, so each row can compare
        /// it against its own kind to show its checked state.
        /// </summary>
        public static readonly BindableProperty CheckedReminderTypeProperty = BindableProperty.Create(nameof(CheckedReminderType), typeof(ReminderType), typeof(ReminderView), ReminderType.None, BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((ReminderView)bindable).UpdateCheckedReminderType((ReminderType)newValue));

        /// <summary>
        /// Email feeds two places: the email choice row and the NoChoiceEmail label. This keeps the
        /// address visible whichever section is shown.
        /// </summary>
        public static readonly BindableProperty EmailProperty = BindableProperty.Create(nameof(Email), typeof(string), typeof(ReminderView), string.Empty, BindingMode.TwoWay, null, (bindable, oldValue, newValue) =>
        {
            ((ReminderView)bindable).ReminderChoiceEmail.ContactInfoText = (string)newValue;
            ((ReminderView)bindable).NoChoiceEmail.Text = (string)newValue;
        }, null);

        /// <summary>
        /// Phone feeds only the SMS row, since the no-choice section shows just the email.
        /// </summary>
        public static readonly BindableProperty PhoneProperty = BindableProperty.Create(nameof(Phone), typeof(string), typeof(ReminderView), string.Empty, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((ReminderView)bindable).ReminderChoiceSms.ContactInfoText = (string)newValue, null);

        public static readonly BindableProperty SelectReminderChoiceCommandProperty = BindableProperty.Create(nameof(SelectReminderChoiceCommand), typeof(ICommand), typeof(ReminderView), null, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((ReminderView)bindable).UpdateSelectReminderChoiceCommand((ICommand)newValue), null);

        public bool MustSelectReminder
        {
            get => (bool)GetValue(MustSelectReminderProperty);
            set => SetValue(MustSelectReminderProperty, value);
        }

        public ReminderType CheckedReminderType
        {
            get => (ReminderType)GetValue(CheckedReminderTypeProperty);
            set => SetValue(CheckedReminderTypeProperty, value);
        }

        public string Email
        {
            get => (string)GetValue(EmailProperty);
            set => SetValue(EmailProperty, value);
        }

        public string Phone
        {
            get => (string)GetValue(PhoneProperty);
            set => SetValue(PhoneProperty, value);
        }

        public ICommand SelectReminderChoiceCommand
        {
            get => (ICommand)GetValue(SelectReminderChoiceCommandProperty);
            set => SetValue(SelectReminderChoiceCommandProperty, value);
        }

        public ReminderView()
        {
            InitializeComponent();

            // Change callbacks don't run for a property's default value, so this call applies the
            // initial false. That shows NoChoiceView and hides NeedChoiceView before any binding
            // arrives.
            UpdateMustSelectReminder(MustSelectReminder);
        }

        private void UpdateMustSelectReminder(bool mustSelectReminder)
        {
            // The two views are set as exact opposites, so exactly one section is visible at a
            // time.
            NeedChoiceView.IsVisible = mustSelectReminder;
            NoChoiceView.IsVisible = !mustSelectReminder;
        }

        private void UpdateCheckedReminderType(ReminderType type)
        {
            ReminderChoiceEmail.CheckedReminderType = type;
            ReminderChoiceSms.CheckedReminderType = type;
        }

        private void UpdateSelectReminderChoiceCommand(ICommand command)
        {
            ReminderChoiceEmail.ClickedCommand = command;
            ReminderChoiceSms.ClickedCommand = command;
        }
    }
}
