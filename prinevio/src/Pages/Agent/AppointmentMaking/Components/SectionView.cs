/*
 * Shows a titled section whose body text appears in either a plain label or an expandable one.
 * Each bindable property's change callback pushes the new value straight into the named markup
 * elements. Those elements are created by InitializeComponent in the constructor. Title only feeds
 * TitleLabel. Text and IsExpandableText together decide what is visible.
 */
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SectionView : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: nameof(Title),
            returnType: typeof(string),
            declaringType: typeof(SectionView),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SectionView)bindable).UpdateTitle((string)newValue));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: nameof(Text),
            returnType: typeof(string),
            declaringType: typeof(SectionView),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SectionView)bindable).UpdateText((string)newValue));

        public static readonly BindableProperty IsExpandableTextProperty = BindableProperty.Create(
            propertyName: nameof(IsExpandableText),
            returnType: typeof(bool),
            declaringType: typeof(SectionView),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SectionView)bindable).UpdateIsExpandableText((bool)newValue));

        public SectionView()
        {
            InitializeComponent();
        }

        private void UpdateTitle(string newValue) =>
            TitleLabel.Text = newValue;

        /// <summary>
        /// Both labels always hold the same text, so switching IsExpandableText never needs to copy
        /// anything. Null, empty or whitespace-only text hides the whole section; for example, "  "
        /// sets IsVisible to false.
        /// </summary>
        private void UpdateText(string newValue)
        {
            TextLabel.Text = newValue;
            ExpandableTextLabel.Text = newValue;
            IsVisible = !string.IsNullOrWhiteSpace(newValue);
        }

        /// <summary>
        /// Exactly one of the two labels is visible: true shows ExpandableTextLabel and hides
        /// TextLabel, and false does the reverse. The callback runs only when the value changes
        /// away from its false default, so the labels' initial visibility comes from the markup.
        /// </summary>
        private void UpdateIsExpandableText(bool newValue)
        {
            TextLabel.IsVisible = !newValue;
            ExpandableTextLabel.IsVisible = newValue;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsExpandableText
        {
            get => (bool)GetValue(IsExpandableTextProperty);
            set => SetValue(IsExpandableTextProperty, value);
        }
    }
}
