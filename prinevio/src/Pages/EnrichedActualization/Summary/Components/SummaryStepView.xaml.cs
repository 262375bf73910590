/*
 * Displays one step of a summary as a title label and an icon image: two bindable properties
 * forward each new value straight into the named XAML children through their change callbacks.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SummaryStepView : StackLayout
    {
        /// <summary>
        /// The callback only fires when the value actually changes, so leaving Title at its null
        /// default never touches TitleLabel.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            "Title",
            typeof(string),
            typeof(SummaryStepView),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SummaryStepView)bindable).TitleLabel.Text = (string)newValue);

        public static readonly BindableProperty StepIconProperty = BindableProperty.Create(
            "StepIcon",
            typeof(ImageSource),
            typeof(SummaryStepView),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SummaryStepView)bindable).StepImage.Source = (ImageSource)newValue);

        public SummaryStepView()
        {
            // Must run first, because both change callbacks dereference TitleLabel and StepImage,
            // which are created here.
            InitializeComponent();
        }

        public string Title
        {
            set => SetValue(TitleProperty, value);
            get => (string)GetValue(TitleProperty);
        }

        public ImageSource StepIcon
        {
            // Going through SetValue, rather than writing StepImage.Source directly, keeps
            // bindings working and routes the value through the callback above.
            set => SetValue(StepIconProperty, value);
            get => (ImageSource)GetValue(StepIconProperty);
        }
    }
}
