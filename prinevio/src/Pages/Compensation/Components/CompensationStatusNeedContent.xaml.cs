/*
 * Reusable stack layout showing a title, an optional icon and an optional help button. It exposes
 * four bindable properties whose propertyChanging callbacks copy each new value straight onto
 * named child views built by InitializeComponent. The property getters and setters only read and
 * write the bindable store, so every visual update happens in those callbacks, which fire when a
 * newly set value differs from the stored one.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Components
{
	public partial class CompensationStatusNeedContent : StackLayout
    {
        public static BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(CompensationStatusNeedContent), defaultBindingMode: BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var self = (CompensationStatusNeedContent)bindable;
                self.TitleText.Text = (string)newValue;
            });
        
        public static BindableProperty TitleStyleProperty =
            BindableProperty.Create("TitleStyle", typeof(Style), typeof(CompensationStatusNeedContent), Constants.StylesConstants.FIELD_TITLE, defaultBindingMode: BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var self = (CompensationStatusNeedContent)bindable;
                // A null style falls back to the field-title constant, so clearing the binding
                // restores the default look instead of leaving the label unstyled.
                self.TitleText.Style = newValue != null ? (Style)newValue : Constants.StylesConstants.FIELD_TITLE;
            });

        public static BindableProperty IconSourceProperty =
            BindableProperty.Create("IconSource", typeof(ImageSource), typeof(CompensationStatusNeedContent), defaultBindingMode: BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var self = (CompensationStatusNeedContent)bindable;
                // A null source is skipped, so the icon already shown stays in place when the
                // binding is cleared.
                if ((ImageSource)newValue != null)
                {
                    self.TitleIcon.Source = (ImageSource) newValue;
                }
            });

        public static BindableProperty HelpCommandProperty =
            BindableProperty.Create("HelpCommand", typeof(ICommand), typeof(CompensationStatusNeedContent), defaultBindingMode: BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var self = (CompensationStatusNeedContent)bindable;
                self.HelpButton.Command = (ICommand) newValue;
                self.HelpButton.IsVisible = (ICommand) newValue != null;

                // With a command set, the title row has no padding; without one it gets 10 units
                // top and bottom, so setting HelpCommand to null hides the button and changes the
                // padding from (0,0,0,0) to (0,10,0,10).
                self.TitleContent.Padding = newValue != null
                    ? new Thickness(0, 0, 0, 0)
                    : new Thickness(0, 10, 0, 10);
            });

        public CompensationStatusNeedContent()
		{
            // Creates the named children that the property callbacks write to.
            InitializeComponent ();
		}

	    public string Title
	    {
	        get { return (string)GetValue(TitleProperty); }
	        set { SetValue(TitleProperty, value); }
	    }

        public Style TitleStyle
	    {
	        get { return (Style)GetValue(TitleStyleProperty); }
	        set { SetValue(TitleStyleProperty, value); }
	    }

	    public ICommand HelpCommand
	    {
            get { return (ICommand) GetValue(HelpCommandProperty);}
	        set { SetValue(HelpCommandProperty, value);}
	    }

        public ImageSource IconSource
	    {
	        get { return (ImageSource)GetValue(IconSourceProperty); }
	        set { SetValue(IconSourceProperty, value); }
	    }
	}
}
