/*
 * Shows a tappable title row with an arrow icon and a separator. The title text is pushed into
 * TitleText when it changes. The gesture view is bound to this control, so touching it runs
 * whatever Command holds.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Detail.Components
{
    public partial class CompensationTitle : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(CompensationTitle),
            default(string),
            propertyChanging: (bindable, oldValue, newValue) =>
                ((CompensationTitle)bindable).TitleText.Text = (string)newValue);

        /// <summary>
        /// Command has no change callback. It reaches the gesture view only through the binding set
        /// up in the constructor.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(Command),
            typeof(ICommand),
            typeof(CompensationTitle),
            default(ICommand));

        public Image Icon => ArrowIcon;

        public BoxView Separator => TitleSeparator;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
        
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public CompensationTitle()
        {
            InitializeComponent();
            // The binding context is set to the control itself, so the Command path resolves
            // against it rather than against the inherited context.
            GestureView.BindingContext = this;
            // While pressed, the row shows the page background colour at half its alpha.
            GestureView.SelectedItemColor = UIConstants.COMPENSATION_PAGE_BACKGROUND_COLOR.MultiplyAlpha(.5);
            GestureView.SetBinding(NormeZo.Commons.Components.ZaltevanGestureView.TouchUpCommandProperty, nameof(Command));
        }
    }
}
