/*
 * Displays one status change entry in a list. Assigning StatusChange fills the title, shows a
 * subtitle for pending entries and switches to disabled text styles when the entry is not enabled.
 * Command and the entry itself are passed to the inner gesture layout, so a touch runs that
 * command with the entry as its parameter.
 */
using System.Windows.Input;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusChange.List.Components
{
    public partial class StatusChangeListItem : ZaltevanShadowStackLayout
    {
        public static readonly BindableProperty StatusChangeProperty = BindableProperty.Create(
            propertyName: "StatusChange",
            returnType: typeof(IStatusChangeData),
            declaringType: typeof(StatusChangeListItem),
            defaultValue: default(IStatusChangeData),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var self = (StatusChangeListItem)bindable;
                if (newValue != null)
                {
                    self.Title.Text = ((IStatusChangeData)newValue).ListItemLabel;
                    var castedNewValue = newValue as IStatusChangeData;
                    // Pending entries show the already-declared subtitle with 12 top and bottom
                    // padding. Other entries hide the subtitle and use 21 instead.
                    if (castedNewValue.IsPending == true)
                    {

                        self.Description.IsVisible = true;
                        self.Description.Text = AppResources.StatusChangeAlreadyDeclaredSubTitle;
                        self.GestureLayout.Padding = new Thickness(12, 12, 18, 12);
                    }
                    else 
                    {
                        self.Description.IsVisible = false;
                        self.GestureLayout.Padding = new Thickness(12, 21, 18, 21);
                    }

                    // Only enabled entries use the normal styles. Any other value, including null,
                    // falls through to the disabled styles.
                    if (castedNewValue.IsEnabled == true)
                    {
                        self.Title.Style = StylesConstants.CONTENT_BOLD_TEXT;
                        self.Description.Style = StylesConstants.CONTENT_SIMPLE_TEXT;
                    }
                    else
                    {
                        self.Title.Style = StylesConstants.CONTENT_BOLD_TEXT_DISABLED;
                        self.Description.Style = StylesConstants.CONTENT_SIMPLE_TEXT_DISABLED;
                    }
                }
                // This is set even when newValue is null, so the touch parameter always matches
                // the entry being bound.
                self.GestureLayout.TouchUpCommandParameter=newValue;
            }
        );

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(ICommand),
            declaringType: typeof(StatusChangeListItem),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                // A null command is ignored, so the previously attached command stays on the
                // gesture layout.
                if (newValue != null)
                {
                    ((StatusChangeListItem)bindable).GestureLayout.TouchUpCommand = (ICommand)newValue;
                }
            }
        );

        #region Public properties

        public IStatusChangeData StatusChange
        {
            get => (IStatusChangeData)GetValue(StatusChangeProperty);
            set => SetValue(StatusChangeProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        #endregion
        public StatusChangeListItem()
        {
            // This creates the Title, Description and GestureLayout elements that the property
            // callbacks write to, so it must run before any binding sets StatusChange or Command.
            InitializeComponent();
        }
    }
}
