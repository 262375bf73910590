/*
 * A tappable row that shows an image, a title and an optional subtitle. Each bindable property
 * forwards its new value to a named child element that InitializeComponent builds from the XAML:
 * ItemImage, ItemText, ItemSubtitleText or GestureView. The forwarding runs in propertyChanging
 * callbacks, which receive the incoming value before it is stored, so the children follow whatever
 * the page binds or sets. Defaults are never pushed, so each child keeps its XAML value until its
 * property is first assigned.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgentSubjectActionItem : StackLayout
    {
        public AgentSubjectActionItem()
        {
            // Must run before any property is set, because the callbacks below dereference the
            // child elements it creates.
            InitializeComponent();
        }

        #region Propriétés

        /// <summary>
        /// Assigning null clears the displayed image. Since the null default is not pushed, the
        /// image shows its XAML source until the first assignment.
        /// </summary>
        public static BindableProperty ImageSourceProperty = BindableProperty.Create(propertyName: "ImageSource", returnType: typeof(ImageSource),
            declaringType: typeof(AgentSubjectActionItem), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, validateValue: null,
            propertyChanged: null, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var cmp = (AgentSubjectActionItem)bindable;

                cmp.ItemImage.Source = (ImageSource)newValue;
            }, coerceValue: null, defaultValueCreator: null);

        /// <summary>
        /// Setting through this wrapper goes via SetValue, which fires the callback above only when
        /// the value actually changes.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set
            {
                SetValue(ImageSourceProperty, value);
            }
        }

        /// <summary>
        /// -1.0 is the Xamarin.Forms value for no size request, so the image sizes itself until a
        /// value is given. For example, setting 48 makes ItemImage request a height of 48. The
        /// callback does nothing while ItemImage is null.
        /// </summary>
        public static BindableProperty HeightRequestImageProperty = BindableProperty.Create(propertyName: "HeightRequestImage", returnType: typeof(double),
            declaringType: typeof(AgentSubjectActionItem), defaultValue: -1.0, defaultBindingMode: BindingMode.TwoWay, validateValue: null,
            propertyChanged: null, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var cmp = (AgentSubjectActionItem)bindable;

                if (cmp.ItemImage != null)
                {
                    cmp.ItemImage.HeightRequest = (double)newValue;
                }
            }, coerceValue: null, defaultValueCreator: null);

        public double HeightRequestImage
        {
            get { return (double)GetValue(HeightRequestImageProperty); }
            set
            {
                SetValue(HeightRequestImageProperty, value);
            }
        }

        /// <summary>
        /// Same behaviour as HeightRequestImage, applied to the image width.
        /// </summary>
        public static BindableProperty WidthRequestImageProperty = BindableProperty.Create(propertyName: "WidthRequestImage", returnType: typeof(double),
            declaringType: typeof(AgentSubjectActionItem), defaultValue: -1.0, defaultBindingMode: BindingMode.TwoWay, validateValue: null,
            propertyChanged: null, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var cmp = (AgentSubjectActionItem)bindable;

                if (cmp.ItemImage != null)
                {
                    cmp.ItemImage.WidthRequest = (double)newValue;
                }
            }, coerceValue: null, defaultValueCreator: null);

        public double WidthRequestImage
        {
            get { return (double)GetValue(WidthRequestImageProperty); }
            set
            {
                SetValue(WidthRequestImageProperty, value);
            }
        }

        /// <summary>
        /// Every assignment, null included, is copied to ItemText. Setting the same string twice
        /// fires the callback once.
        /// </summary>
        public static BindableProperty TextProperty = BindableProperty.Create(propertyName: "Text", returnType: typeof(string),
            declaringType: typeof(AgentSubjectActionItem), defaultValue: "", defaultBindingMode: BindingMode.TwoWay, validateValue: null,
            propertyChanged: null, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var cmp = (AgentSubjectActionItem)bindable;

                cmp.ItemText.Text = (string)newValue;
            }, coerceValue: null, defaultValueCreator: null);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public static BindableProperty SubtitleTextProperty = BindableProperty.Create(propertyName: "SubtitleText", returnType: typeof(string),
            declaringType: typeof(AgentSubjectActionItem), defaultValue: "", defaultBindingMode: BindingMode.TwoWay, validateValue: null,
            propertyChanged: null, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var cmp = (AgentSubjectActionItem)bindable;

                // The subtitle is made visible on any assignment, even to an empty string, and
                // nothing in this class hides it again. A row that never sets SubtitleText keeps
                // the visibility given in the XAML.
                cmp.ItemSubtitleText.IsVisible = true;
                cmp.ItemSubtitleText.Text = (string)newValue;
            }, coerceValue: null, defaultValueCreator: null);

        public string SubtitleText
        {
            get { return (string)GetValue(SubtitleTextProperty); }
            set
            {
                SetValue(SubtitleTextProperty, value);
            }
        }

        public static BindableProperty CommandProperty = BindableProperty.Create(propertyName: "Command", returnType: typeof(ICommand),
            declaringType: typeof(AgentSubjectActionItem), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, validateValue: null,
            propertyChanged: null, propertyChanging: (bindable, oldValue, newValue) =>
            {
                var cmp = (AgentSubjectActionItem)bindable;

                // The bound command runs when a touch is released on GestureView. No command
                // parameter is supplied from here.
                cmp.GestureView.TouchUpCommand = (ICommand)newValue;
            }, coerceValue: null, defaultValueCreator: null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        #endregion
    }
}
