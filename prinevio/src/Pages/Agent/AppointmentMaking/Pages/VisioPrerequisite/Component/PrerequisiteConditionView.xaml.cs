/*
 * Shows an icon, a title and an optional subtitle, each fed by a bindable property whose change
 * callback writes the new value straight into a named XAML element. Title and subtitle changes
 * also rebuild the view's accessibility name from both label texts. The callbacks use LeftIcon,
 * TitleLabel and SubtitleLabel, which InitializeComponent creates in the constructor.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrerequisiteConditionView
    {
        /// <summary>
        /// The default is null, so the callback runs only once a different value is assigned.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create
        (
            "IconSource",
            typeof(ImageSource),
            typeof(PrerequisiteConditionView),
            (object) null,
            BindingMode.OneWay,
            null,
            (bindable,
                oldValue,
                newValue) =>
            {
                var card = (PrerequisiteConditionView) bindable;
                card.LeftIcon.Source = (ImageSource)newValue;
            }
        );

        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create
        (
           "TitleText",
           typeof(string),
           typeof(PrerequisiteConditionView),
           string.Empty,
            BindingMode.OneWay,
           propertyChanged: (bindable, oldValue, newValue) =>
           {
               var card = (PrerequisiteConditionView)bindable;
               card.TitleLabel.Text = (string)newValue;
               card.SetAccessibilityName();
           }
        );

        public static readonly BindableProperty SubtitleTextProperty = BindableProperty.Create
       (
          "SubtitleText",
          typeof(string),
          typeof(PrerequisiteConditionView),
          string.Empty,
           BindingMode.OneWay,
          propertyChanged: (bindable, oldValue, newValue) =>
          {
              var card = (PrerequisiteConditionView)bindable;
              card.SubtitleLabel.Text = (string)newValue;
              // The subtitle label is hidden when the text is null or empty, so a title-only card
              // shows no blank line.
              card.SubtitleLabel.IsVisible = !string.IsNullOrEmpty((string)newValue);
              card.SetAccessibilityName();
          }
       );


        public PrerequisiteConditionView()
        {
            // Must run before any property is set, because every change callback dereferences the
            // labels created here.
            InitializeComponent();
        }

        internal void SetAccessibilityName()
        {
            // Title and subtitle are joined with no separator: "Camera" and "Allowed" give
            // "CameraAllowed". A null label or text adds nothing.
            string accessibilityName = String.Empty;
            accessibilityName += TitleLabel?.Text ?? string.Empty;
            accessibilityName += SubtitleLabel?.Text ?? string.Empty;
            AutomationProperties.SetName(this, accessibilityName);
        }

        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public string TitleText
        {
            get { return (string)GetValue(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); }
        }

        public string SubtitleText
        {
            get { return (string)GetValue(SubtitleTextProperty); }
            set { SetValue(SubtitleTextProperty, value); }
        }

    }
}
