/*
 * Provides a navigation bar whose four bindable properties pass their values to named child
 * elements built from the XAML: a title label, a category image, a separator view and a back
 * button. Each property's change callback pushes the new value into its child. Because those
 * callbacks write to the children, InitializeComponent must build them before any value changes.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacMyJobSearchDetailsNavigationBar : StackLayout
    {
        /// <summary>
        /// The binding is one-way, and the "as" cast makes the callback do nothing if the bindable
        /// object is of another type.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title), typeof(string), typeof(DacMyJobSearchDetailsNavigationBar), propertyChanged:
            (bindable, oldValue, newValue) =>
            {
                (bindable as DacMyJobSearchDetailsNavigationBar)?.TitleLabel.SetValue(Label.TextProperty, newValue);
            }, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The string is assigned as the image source through its implicit conversion, and a direct
        /// cast is used here, unlike the title.
        /// </summary>
        public static readonly BindableProperty IconCategoryProperty = BindableProperty.Create(
            nameof(IconCategory), typeof(string), typeof(DacMyJobSearchDetailsNavigationBar), propertyChanged:
            (bindable, oldValue, newValue) =>
            {
                ((DacMyJobSearchDetailsNavigationBar) bindable).IconCategoryImage.Source = (string) newValue;
            }, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The callback runs only when the value actually changes, so while it stays at its default
        /// the separator keeps whatever background the XAML gives it.
        /// </summary>
        public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create(
            nameof(SeparatorColor), typeof(Color), typeof(DacMyJobSearchDetailsNavigationBar), defaultValue: default(Color), propertyChanged:
            (bindable, oldValue, newValue) =>
            {
                (bindable as DacMyJobSearchDetailsNavigationBar)?.SeparatorView.SetValue(VisualElement.BackgroundColorProperty, newValue);
            }, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The command is not run here; it is handed to the back button's ClickedCommand.
        /// </summary>
        public static readonly BindableProperty GoBackCommandProperty = BindableProperty.Create(
            nameof(GoBackCommand), typeof(ICommand), typeof(DacMyJobSearchDetailsNavigationBar), propertyChanged:
            (bindable, oldValue, newValue) =>
            {
                ((DacMyJobSearchDetailsNavigationBar) bindable).GoBackButton.ClickedCommand = (ICommand) newValue;
            }, defaultBindingMode: BindingMode.OneWay);

        public DacMyJobSearchDetailsNavigationBar()
        {
            // Creates the named children that the change callbacks write to.
            InitializeComponent();
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string IconCategory
        {
            get => (string) GetValue(IconCategoryProperty);
            set => SetValue(IconCategoryProperty, value);
        }

        public Color SeparatorColor
        {
            get => (Color) GetValue(SeparatorColorProperty);
            set => SetValue(SeparatorColorProperty, value);
        }

        public ICommand GoBackCommand
        {
            get => (ICommand)GetValue(GoBackCommandProperty);
            set => SetValue(GoBackCommandProperty, value);
        }
    }
}
