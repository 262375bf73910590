/*
 * A reusable footer view shows a title and up to two icon-and-text information rows. Each bindable
 * property has a property-changed callback that copies the new value straight onto a named child
 * control created by InitializeComponent, so the XAML children and these properties must stay in
 * step. The public CLR properties only wrap GetValue and SetValue, so bindings and direct
 * assignment both go through those callbacks. The second row's icon and text callbacks also call
 * ShowSecondInformation, so that row becomes visible once either value is assigned.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.DesignSystem.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationFooter : ContentView
    {
        /// <summary>
        /// One-way, so the footer only reads the bound title; the callback writes it to
        /// FooterTitle.Text and does no other work.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                "Title",
                typeof(string),
                typeof(InformationFooter),
                null,
                BindingMode.OneWay,
                null,
                ((bindable, oldValue, newValue) => (bindable as InformationFooter).FooterTitle.Text = (string)newValue));

        /// <summary>
        /// The first row has no visibility logic here: setting its icon or text only updates the
        /// child control, whatever its current visibility.
        /// </summary>
        public static readonly BindableProperty IconFirstInformationSourceProperty =
            BindableProperty.Create(
                "IconFirstInformationSource",
                typeof(ImageSource),
                typeof(InformationFooter),
                null,
                BindingMode.OneWay,
                null,
                ((bindable, oldValue, newValue) => (bindable as InformationFooter).IconFirstInformation.Source = (ImageSource)newValue));

        public static readonly BindableProperty TextFirstInformationProperty =
            BindableProperty.Create(
                "TextFirstInformation",
                typeof(string),
                typeof(InformationFooter),
                null,
                BindingMode.OneWay,
                null,
                ((bindable, oldValue, newValue) => (bindable as InformationFooter).LabelFirstInformation.Text = (string)newValue));

        /// <summary>
        /// Assigning any value, null included, makes the second row visible, because
        /// ShowSecondInformation runs after the source is set.
        /// </summary>
        public static readonly BindableProperty IconSecondInformationSourceProperty =
            BindableProperty.Create(
                "IconSecondInformationSource",
                typeof(ImageSource),
                typeof(InformationFooter),
                null,
                BindingMode.OneWay,
                null,
                ((bindable, oldValue, newValue) => {
                    (bindable as InformationFooter).IconSecondInformation.Source = (ImageSource)newValue;
                    (bindable as InformationFooter).ShowSecondInformation();
                }));

        /// <summary>
        /// Same pattern as the second icon: the label text is updated first, then both the label
        /// and the icon of the second row are made visible together.
        /// </summary>
        public static readonly BindableProperty TextSecondInformationProperty =
            BindableProperty.Create(
                "TextSecondInformation",
                typeof(string),
                typeof(InformationFooter),
                null,
                BindingMode.OneWay,
                null,
                ((bindable, oldValue, newValue) => {
                    (bindable as InformationFooter).LabelSecondInformation.Text = (string)newValue;
                    (bindable as InformationFooter).ShowSecondInformation();
                }));

        /// <summary>
        /// The default of 32.0 does not trigger the callback, because property-changed callbacks
        /// run only when a value is actually set.
        /// </summary>
        public static readonly BindableProperty IconFirstInformationHeightProperty =
            BindableProperty.Create(
                "IconFirstInformationHeight",
                typeof(double),
                typeof(InformationFooter),
                32.0,
                BindingMode.OneWay,
                null,
                ((bindable, oldValue, newValue) => (bindable as InformationFooter).IconFirstInformation.HeightRequest = (double)newValue));

        public static readonly BindableProperty IconSecondInformationHeightProperty =
            BindableProperty.Create(
                "IconSecondInformationHeight",
                typeof(double),
                typeof(InformationFooter),
                32.0,
                BindingMode.OneWay,
                null,
                ((bindable, oldValue, newValue) => (bindable as InformationFooter).IconSecondInformation.HeightRequest = (double)newValue));

        /// <summary>
        /// Bindable property values can only be assigned after construction, so the child controls
        /// already exist whenever a callback runs.
        /// </summary>
        public InformationFooter()
        {
            InitializeComponent();

            // These lines copy the 32.0 defaults onto the icons, since the callbacks never fire
            // for defaults; for example, if no height is ever set,
            // IconFirstInformation.HeightRequest becomes 32.
            IconFirstInformation.HeightRequest = IconFirstInformationHeight;
            IconSecondInformation.HeightRequest = IconSecondInformationHeight;
        }

        /// <summary>
        /// This method only sets IsVisible to true and nothing in this class sets it back to false,
        /// so the second row stays shown once it appears.
        /// </summary>
        private void ShowSecondInformation()
        {
            IconSecondInformation.IsVisible = true;
            LabelSecondInformation.IsVisible = true;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ImageSource IconFirstInformationSource
        {
            get => (ImageSource)GetValue(IconFirstInformationSourceProperty);
            set => SetValue(IconFirstInformationSourceProperty, value);
        }

        public string TextFirstInformation
        {
            get => (string)GetValue(TextFirstInformationProperty);
            set => SetValue(TextFirstInformationProperty, value);
        }

        public ImageSource IconSecondInformationSource
        {
            get => (ImageSource)GetValue(IconSecondInformationSourceProperty);
            set => SetValue(IconSecondInformationSourceProperty, value);
        }

        public string TextSecondInformation
        {
            get => (string)GetValue(TextSecondInformationProperty);
            set => SetValue(TextSecondInformationProperty, value);
        }

        /// <summary>
        /// Setting a new value, for example 48.0, runs the callback, which overwrites the
        /// constructor's 32 on IconFirstInformation.HeightRequest.
        /// </summary>
        public double IconFirstInformationHeight
        {
            get => (double)GetValue(IconFirstInformationHeightProperty);
            set => SetValue(IconFirstInformationHeightProperty, value);
        }

        public double IconSecondInformationHeight
        {
            get => (double)GetValue(IconSecondInformationHeightProperty);
            set => SetValue(IconSecondInformationHeightProperty, value);
        }
    }
}
