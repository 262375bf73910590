/*
 * A tappable title row whose text and tap action are both bindable. Setting Title writes the new
 * string straight into the TitleText label. Command reaches the gesture view through a binding:
 * the constructor makes this control the gesture view's binding context and binds its touch-up
 * command to Command. The arrow icon and separator are exposed so callers can adjust them.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Commons.Components;

namespace prinevio.Sources.Pages.Compensation.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompensationTitle : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: nameof(Title),
            returnType: typeof(string),
            declaringType: typeof(CompensationTitle),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay,
            validateValue: default(BindableProperty.ValidateValueDelegate),
            propertyChanged: default(BindableProperty.BindingPropertyChangedDelegate),
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                // Runs before the stored value changes, which is why it copies newValue. The null
                // default triggers no callback, so the label keeps its XAML text until Title is
                // first set.
                var view = ((CompensationTitle)bindable);
                view.TitleText.Text = (string)newValue;
            },
            coerceValue: default(BindableProperty.CoerceValueDelegate),
            defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate));

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: nameof(Command),
            returnType: typeof(ICommand),
            declaringType: typeof(CompensationTitle),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay);

        public CompensationTitle()
        {
            InitializeComponent();
            // Without this, the Command binding below would resolve against the inherited binding
            // context instead of this control.
            GestureView.BindingContext = this;
            GestureView.SelectedItemColor = UIConstants.COMPENSATION_PAGE_BACKGROUND_COLOR.MultiplyAlpha(0.5);
            GestureView.SetBinding(ZaltevanGestureView.TouchUpCommandProperty, new Binding(nameof(Command)));
        }

        public Image Icon => ArrowIcon;
        public BoxView Separator => TitleSeparator;
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
