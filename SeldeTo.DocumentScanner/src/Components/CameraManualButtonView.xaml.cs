using System.Windows.Input;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.Components
{
    /// <summary>
    /// Composant bouton de déclenchement manuel de la caméra par l'utilisateur.
    /// </summary>
	public partial class CameraManualButtonView : ContentView
	{
        #region Propriétés liées

        /// <summary>
        /// Obtient ou définit l'action liée à la manipulation du bouton : clic, mouvement du doigt, etc.
        /// </summary>
        public static readonly BindableProperty ManualButtonCommandProperty = BindableProperty.Create(nameof(ManualButtonCommand), typeof(ICommand), typeof(CameraManualButtonView), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => { ((CameraManualButtonView)bindable).ManualButton.Command = (ICommand)newValue; });

        /// <summary>
        /// Obtient ou définit la description du bouton pour les technologies d'assistance.
        /// </summary>
        public static readonly BindableProperty ManualButtonAccessibilityNameProperty = BindableProperty.Create(nameof(ManualButtonAccessibilityName), typeof(string), typeof(CameraManualButtonView), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { ((CameraManualButtonView)bindable).ManualButton.AccessibilityName = (string)newValue; ((CameraManualButtonView)bindable).ManualButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace((string)newValue); });

        /// <summary>
        /// Obtient ou définit la largeur de l'icône du bouton.
        /// </summary>
        public static readonly BindableProperty ManualButtonIconWidthProperty = BindableProperty.Create(nameof(ManualButtonIconWidth), typeof(double), typeof(CameraManualButtonView), -1.0, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { ((CameraManualButtonView)bindable).ManualButton.IconWidthRequest = (double)newValue; });

        /// <summary>
        /// Obtient ou définit la hauteur de l'icône du bouton.
        /// </summary>
        public static readonly BindableProperty ManualButtonIconHeightProperty = BindableProperty.Create(nameof(ManualButtonIconHeight), typeof(double), typeof(CameraManualButtonView), -1.0, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { ((CameraManualButtonView)bindable).ManualButton.IconHeightRequest = (double)newValue; });

        /// <summary>
        /// Obtient ou définit l'icône du bouton en mode normal.
        /// </summary>
        public static readonly BindableProperty ManualButtonIconSourceProperty = BindableProperty.Create(nameof(ManualButtonIconSource), typeof(ImageSource), typeof(CameraManualButtonView), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { ((CameraManualButtonView)bindable).ManualButton.NormalIconSource = (ImageSource)newValue; });

        /// <summary>
        /// Obtient ou définit l'icône du bouton en mode pressé.
        /// </summary>
        public static readonly BindableProperty ManualButtonPressedIconSourceProperty = BindableProperty.Create(nameof(ManualButtonPressedIconSource), typeof(ImageSource), typeof(CameraManualButtonView), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => { ((CameraManualButtonView)bindable).ManualButton.PressedIconSource = (ImageSource)newValue; });

        /// <summary>
        /// Obtient ou définit l'action liée à la manipulation du bouton : clic, mouvement du doigt, etc.
        /// </summary>
        public ICommand ManualButtonCommand
        {
            get
            {
                return (ICommand)GetValue(ManualButtonCommandProperty);
            }

            set
            {
                // The command reaches ManualButton through the propertyChanging callback, which
                // receives the new value before it is stored. The other properties use
                // propertyChanged.
                SetValue(ManualButtonCommandProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la description du bouton pour les technologies d'assistance.
        /// </summary>
        public string ManualButtonAccessibilityName
        {
            get
            {
                return (string)GetValue(ManualButtonAccessibilityNameProperty);
            }

            set
            {
                // A null, empty or whitespace-only name also removes the button from the
                // accessibility tree, so assistive technologies skip it instead of announcing an
                // unnamed control.
                SetValue(ManualButtonAccessibilityNameProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la largeur de l'icône du bouton.
        /// </summary>
        public double ManualButtonIconWidth
        {
            get
            {
                return (double)GetValue(ManualButtonIconWidthProperty);
            }

            set
            {
                // The -1.0 default is never copied to ManualButton, because callbacks run only
                // when a value changes. The button keeps its own icon size until a value is set.
                SetValue(ManualButtonIconWidthProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la hauteur de l'icône du bouton.
        /// </summary>
        public double ManualButtonIconHeight
        {
            get
            {
                return (double)GetValue(ManualButtonIconHeightProperty);
            }

            set
            {
                // Same rule as the width: ManualButton's IconHeightRequest changes only once a
                // value is assigned.
                SetValue(ManualButtonIconHeightProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit l'icône du bouton en mode normal.
        /// </summary>
        public ImageSource ManualButtonIconSource
        {
            get
            {
                return (ImageSource)GetValue(ManualButtonIconSourceProperty);
            }

            set
            {
                // The normal icon is forwarded as given. Setting null clears it on ManualButton.
                SetValue(ManualButtonIconSourceProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit l'icône du bouton en mode pressé.
        /// </summary>
        public ImageSource ManualButtonPressedIconSource
        {
            get
            {
                return (ImageSource)GetValue(ManualButtonPressedIconSourceProperty);
            }

            set
            {
                // The pressed icon is independent of the normal icon. Leaving it null does not
                // copy the normal icon.
                SetValue(ManualButtonPressedIconSourceProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CameraManualButtonView" />.
        /// </summary>
		public CameraManualButtonView ()
		{
            // Must run before any bindable property is assigned, because every change callback
            // dereferences ManualButton, which this call creates. Otherwise it is still null.
            InitializeComponent();
        }
	}
}
