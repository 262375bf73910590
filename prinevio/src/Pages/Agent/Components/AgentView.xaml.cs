/*
 * Shows an agent's picture, name and mail phrase, with a mail button, as a reusable layout block.
 * Each bindable property has a change callback that copies the new value straight onto a named
 * child element from the XAML. The control therefore holds no state of its own beyond the bindable
 * values. The child elements must exist before any callback runs.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.Components
{
    public partial class AgentView : StackLayout
    {
        /// <summary>
        /// The callback runs only when the stored value actually changes, so binding null (the
        /// default) leaves the image untouched.
        /// </summary>
        public static readonly BindableProperty AgentImageSourceProperty =
           BindableProperty.Create(nameof(AgentImageSource), typeof(ImageSource), typeof(AgentView), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
           {
               ((AgentView)bindable).AgentImage.Source = (ImageSource)newValue;
           });

        public ImageSource AgentImageSource
        {
            get => (ImageSource)GetValue(AgentImageSourceProperty);
            set => SetValue(AgentImageSourceProperty, value);
        }

        public static readonly BindableProperty AgentNameProperty =
           BindableProperty.Create(nameof(AgentName), typeof(string), typeof(AgentView), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
           {
               ((AgentView)bindable).AgentNameLabel.Text = (string)newValue;
           });

        public string AgentName
        {
            get => (string)GetValue(AgentNameProperty);
            set => SetValue(AgentNameProperty, value);
        }

        public static readonly BindableProperty AgentMailPhraseProperty =
          BindableProperty.Create(nameof(AgentMailPhrase), typeof(string), typeof(AgentView), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AgentView)bindable).AgentMailLabel.Text = (string)newValue;
          });

        public string AgentMailPhrase
        {
            get => (string)GetValue(AgentMailPhraseProperty);
            set => SetValue(AgentMailPhraseProperty, value);
        }

        /// <summary>
        /// The default is true, so setting true never fires the callback. The button keeps its XAML
        /// visibility until false is set.
        /// </summary>
        public static readonly BindableProperty IsMailButtonVisibleProperty =
          BindableProperty.Create(nameof(IsMailButtonVisible), typeof(bool), typeof(AgentView), true, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AgentView)bindable).MailButton.IsVisible = (bool)newValue;
          });

        public bool IsMailButtonVisible
        {
            get => (bool)GetValue(IsMailButtonVisibleProperty);
            set => SetValue(IsMailButtonVisibleProperty, value);
        }

        public AgentView()
        {
            // This must run first because it creates the named children (AgentImage,
            // AgentNameLabel, AgentMailLabel, MailButton) that the callbacks write to.
            InitializeComponent();
        }
    }
}
