/*
 * A XAML-backed action item that exposes three bindable properties and forwards each new value
 * straight into a child or base-class member. Text goes to the ItemText element and is also turned
 * into an accessibility name, while the command and its parameter go to the gesture view's
 * touch-up command and parameter. Each forwarding happens in a property-changed callback, so
 * nothing is copied at construction. The callbacks cast the bindable to ZaltevanGestureView, so
 * this view must be one, or setting Command or CommandParameter throws InvalidCastException.
 */
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Commons.Components;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateUploadAttachmentActionItem {

        /// <summary>
        /// Defaults to null, with one-way binding; the callback keeps the label text and
        /// AccessibilityName in step on every change.
        /// </summary>
        public static readonly BindableProperty FormattedTextProperty =
            BindableProperty.Create(
                "FormattedText",
                typeof(FormattedString),
                typeof(StatusUpdateUploadAttachmentActionItem),
                null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
                    var view = (StatusUpdateUploadAttachmentActionItem) bindable;
                    view.ItemText.FormattedText = (FormattedString) newValue;
                    // A null FormattedText clears the accessibility name.
                    view.AccessibilityName = ((FormattedString) newValue)?.ToString().FormatAccessible();
                });

        /// <summary>
        /// The callback hands the command to TouchUpCommand, so a touch-up on this view runs
        /// whatever ExclusiveCommand is currently bound.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                "Command",
                typeof(ExclusiveCommand<StatusUpdateAttachmentData>),
                typeof(StatusUpdateUploadAttachmentActionItem),
                null, BindingMode.OneWay, null, null,
                (bindable, oldValue, newValue) => { ((ZaltevanGestureView) bindable).TouchUpCommand = (ExclusiveCommand<StatusUpdateAttachmentData>) newValue; });

        /// <summary>
        /// Forwarded independently of Command, so the parameter and the command may be bound in
        /// either order.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                "CommandParameter",
                typeof(StatusUpdateAttachmentData),
                typeof(StatusUpdateUploadAttachmentActionItem),
                null, BindingMode.OneWay, null, null,
                (bindable, oldValue, newValue) => { ((ZaltevanGestureView) bindable).TouchUpCommandParameter = (StatusUpdateAttachmentData) newValue; });

        public StatusUpdateUploadAttachmentActionItem() {
            InitializeComponent();
        }

        /// <summary>
        /// These wrappers just read and write the bindable properties, so setting them in code
        /// fires the same forwarding callbacks as a XAML binding.
        /// </summary>
        public FormattedString FormattedText {
            get => (FormattedString) GetValue(FormattedTextProperty);
            set => SetValue(FormattedTextProperty, value);
        }

        public ExclusiveCommand<StatusUpdateAttachmentData> Command {
            get => (ExclusiveCommand<StatusUpdateAttachmentData>) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public StatusUpdateAttachmentData CommandParameter {
            get => (StatusUpdateAttachmentData) GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
    }
}
