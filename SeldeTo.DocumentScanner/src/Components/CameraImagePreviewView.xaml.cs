/*
 * Displays a captured image file in a zoomable area, with a button that toggles between two
 * processing modes and with cancel and confirm buttons, all configured through bindable
 * properties. Most of these properties copy each new value onto a named child control from a
 * callback. ProcessingModeCommand has no callback and is only read when the toggle fires. The
 * toggle runs an internal command that flips ProcessingMode, raises ProcessingModeChanged,
 * relabels the button, and then calls ProcessingModeCommand if it allows execution. The
 * constructor runs InitializeComponent before touching any child control, then sets Auto mode and
 * applies the button labels and the zoom padding.
 */
using System;
using System.Windows.Input;
using PCLStorage;
using NormeZo.Commons.Components;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Views.ContentViews;

namespace SeldeTo.DocumentScanner.Components
{
    public partial class CameraImagePreviewView : StackLayout
    {

        #region Image preview

        /// <summary>
        /// Gets or sets the previewed file.
        /// </summary>
        /// <value>The previewed file.</value>
        public IFile File
        {
            get => (IFile)GetValue(FileProperty);
            set => SetValue(FileProperty, value);
        }

        /// <summary>
        /// The callback turns the new file into an image source for FilePreview, so changing File
        /// refreshes the preview with no other call needed. Callbacks fire only on a real change,
        /// so setting the same file instance again does not reload the image.
        /// </summary>
        public static readonly BindableProperty FileProperty =
            BindableProperty.Create(nameof(File), typeof(IFile), typeof(CameraImagePreviewView), null,
                BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
                {
                    // On met à jour l'aperçu automatiquement 
                    var view = (CameraImagePreviewView)bindable;
                    // The null-conditional operator means that clearing File passes a null path to
                    // ImageSource.FromFile instead of throwing here.
                    view.FilePreview.Source = ImageSource.FromFile(((IFile)newValue)?.Path);
                });

        #endregion

        #region Auto-enhance button 

        /// <summary>
        /// External command that the toggle calls after it has already switched the mode, so the
        /// argument it receives is the new ProcessingMode, not the previous one.
        /// </summary>
        public ICommand ProcessingModeCommand
        {
            get => (ICommand)GetValue(ProcessingModeCommandProperty);
            set => SetValue(ProcessingModeCommandProperty, value);
        }

        /// <summary>
        /// Has no changed callback. The value is looked up each time the toggle fires, so replacing
        /// the command takes effect on the next tap.
        /// </summary>
        public static readonly BindableProperty ProcessingModeCommandProperty = BindableProperty.Create(
            nameof(ProcessingModeCommand), typeof(ICommand), typeof(CameraImagePreviewView), null,
            BindingMode.OneWayToSource);

        public double ProcessingModeIconWidth
        {
            get => (double)GetValue(ProcessingModeIconWidthProperty);
            set => SetValue(ProcessingModeIconWidthProperty, value);
        }

        /// <summary>
        /// The -1.0 default is only stored, because changed callbacks do not run for a default
        /// value. The button keeps its own icon width until this property is actually set.
        /// </summary>
        public static readonly BindableProperty ProcessingModeIconWidthProperty = BindableProperty.Create(
            nameof(ProcessingModeIconWidth), typeof(double), typeof(CameraImagePreviewView), -1.0,
            BindingMode.OneWayToSource, null,
            (bindable, oldValue, newValue) => { ((CameraImagePreviewView)bindable).ProcessingModeButton.IconWidthRequest = (double)newValue; });

        public double ProcessingModeIconHeight
        {
            get => (double)GetValue(ProcessingModeIconHeightProperty);
            set => SetValue(ProcessingModeIconHeightProperty, value);
        }

        public static readonly BindableProperty ProcessingModeIconHeightProperty = BindableProperty.Create(
            nameof(ProcessingModeIconHeight), typeof(double), typeof(CameraImagePreviewView), -1.0,
            BindingMode.OneWayToSource, null,
            (bindable, oldValue, newValue) => { ((CameraImagePreviewView)bindable).ProcessingModeButton.IconHeightRequest = (double)newValue; });

        public string ProcessingModeTextFontFamily
        {
            get => (string)GetValue(ProcessingModeTextFontFamilyProperty);
            set => SetValue(ProcessingModeTextFontFamilyProperty, value);
        }

        public static readonly BindableProperty ProcessingModeTextFontFamilyProperty = BindableProperty.Create(
            nameof(ProcessingModeTextFontFamily), typeof(string), typeof(CameraImagePreviewView), null,
            BindingMode.OneWayToSource, null,
            (bindable, oldValue, newValue) => { ((CameraImagePreviewView)bindable).ProcessingModeButton.FontFamily = (string)newValue; });

        public FontAttributes ProcessingModeTextFontAttributes
        {
            get => (FontAttributes)GetValue(ProcessingModeTextFontAttributesProperty);
            set => SetValue(ProcessingModeTextFontAttributesProperty, value);
        }

        public static readonly BindableProperty ProcessingModeTextFontAttributesProperty = BindableProperty.Create(
            nameof(ProcessingModeTextFontAttributes), typeof(FontAttributes), typeof(CameraImagePreviewView),
            FontAttributes.None, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ProcessingModeButton.FontAttributes = (FontAttributes)newValue;
            });

        public double ProcessingModeTextFontSize
        {
            get => (double)GetValue(ProcessingModeTextFontSizeProperty);
            set => SetValue(ProcessingModeTextFontSizeProperty, value);
        }

        /// <summary>
        /// As with the other style properties, the 12.0 default is never pushed to
        /// ProcessingModeButton by itself. The button's font size changes only once a different
        /// value is assigned.
        /// </summary>
        public static readonly BindableProperty ProcessingModeTextFontSizeProperty = BindableProperty.Create(
            nameof(ProcessingModeTextFontSize), typeof(double), typeof(CameraImagePreviewView),
            12.0, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ProcessingModeButton.FontSize = (double)newValue;
            });

        public Color ProcessingModeTextColor
        {
            get => (Color)GetValue(ProcessingModeTextColorProperty);
            set => SetValue(ProcessingModeTextColorProperty, value);
        }

        public static readonly BindableProperty ProcessingModeTextColorProperty = BindableProperty.Create(
            nameof(ProcessingModeTextColor), typeof(Color), typeof(CameraImagePreviewView), Color.White,
            BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ProcessingModeButton.NormalTextColor = (Color)newValue;
            });

        public ImageSource ProcessingAutoModeIconSource
        {
            get => (ImageSource)GetValue(ProcessingAutoModeIconSourceProperty);
            set => SetValue(ProcessingAutoModeIconSourceProperty, value);
        }

        /// <summary>
        /// The four label and icon properties do not write to the button directly. Each one calls
        /// UpdateModeButton, which decides from the current mode whether the Auto or Restore pair
        /// is shown.
        /// </summary>
        public static readonly BindableProperty ProcessingAutoModeIconSourceProperty = BindableProperty.Create(
            nameof(ProcessingAutoModeIconSource), typeof(ImageSource), typeof(CameraImagePreviewView), null, BindingMode.OneWayToSource, null,
            (bindable, oldValue, newValue) => { ((CameraImagePreviewView)bindable).UpdateModeButton(); });

        public string ProcessingAutoModeText
        {
            get => (string)GetValue(ProcessingAutoModeTextProperty);
            set => SetValue(ProcessingAutoModeTextProperty, value);
        }

        public static readonly BindableProperty ProcessingAutoModeTextProperty = BindableProperty.Create(
            nameof(ProcessingAutoModeText), typeof(string), typeof(CameraImagePreviewView), null, BindingMode.OneWayToSource, null,
            (bindable, oldValue, newValue) => { ((CameraImagePreviewView)bindable).UpdateModeButton(); });

        public ImageSource ProcessingRestoreModeIconSource
        {
            get => (ImageSource)GetValue(ProcessingRestoreModeIconSourceProperty);
            set => SetValue(ProcessingRestoreModeIconSourceProperty, value);
        }

        public static readonly BindableProperty ProcessingRestoreModeIconSourceProperty = BindableProperty.Create(
            nameof(ProcessingRestoreModeIconSource), typeof(ImageSource), typeof(CameraImagePreviewView), null, BindingMode.OneWayToSource, null,
            (bindable, oldValue, newValue) => { ((CameraImagePreviewView)bindable).UpdateModeButton(); });

        public string ProcessingRestoreModeText
        {
            get => (string)GetValue(ProcessingRestoreModeTextProperty);
            set => SetValue(ProcessingRestoreModeTextProperty, value);
        }

        public static readonly BindableProperty ProcessingRestoreModeTextProperty = BindableProperty.Create(
            nameof(ProcessingRestoreModeText), typeof(string), typeof(CameraImagePreviewView), null, BindingMode.OneWayToSource, null,
            (bindable, oldValue, newValue) => { ((CameraImagePreviewView)bindable).UpdateModeButton(); });

        /// <summary>
        /// Starts with an empty handler, so the toggle can invoke it without a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action<ImageProcessingMode> ProcessingModeChanged = (e) => { };

        public CameraImagePreviewView()
        {
            // Must come first, because it creates FilePreview, ZoomContentView and the buttons
            // that every later step and every property callback dereferences.
            InitializeComponent();
            // The mode is set before UpdateModeButton, because that method picks which label pair
            // to show from ProcessingMode.
            ProcessingMode = ImageProcessingMode.Auto;
            // This first call also installs the internal toggle command, since
            // ProcessingModeButton.Command is still null at this point.
            UpdateModeButton();
            UpdateZoomContentViewPadding();
        }

        /// <summary>
        /// Updates the zoom content view padding. Needed for it to be able to display buttons.
        /// </summary>
        private void UpdateZoomContentViewPadding()
        {
            // The insets are fixed values, 44 units at the top and 60 at the bottom. They are
            // applied only from the constructor and do not follow later size or style changes.
            ZoomContentView.Padding = new Thickness(0, 44, 0, 60);
        }

        /// <summary>
        /// Updates the mode button properties. Called when properties change.
        /// </summary>
        private void UpdateModeButton()
        {

            // Proriétés de style du bouton 

            if (ProcessingMode == ImageProcessingMode.Restore)
            {
                // The button advertises the mode it will switch to, not the current one. While in
                // Restore it shows the Auto icon and text.
                ProcessingModeButton.NormalIconSource = ProcessingAutoModeIconSource;
                ProcessingModeButton.Text = ProcessingAutoModeText;
            }
            else
            {
                // Any mode other than Restore, including the initial Auto, shows the Restore pair.
                // For example, right after construction the button carries
                // ProcessingRestoreModeText.
                ProcessingModeButton.NormalIconSource = ProcessingRestoreModeIconSource;
                ProcessingModeButton.Text = ProcessingRestoreModeText;
            }

            // The guard keeps the internal command from being rebuilt on every label or icon
            // change, so it is created once. If something else has already assigned a Command, the
            // toggle logic below is never installed.
            if (ProcessingModeButton.Command == null)
            {
                // Commande interne 
                ProcessingModeButton.Command = new ExclusiveCommand(() =>
                {
                    // Only Auto switches to Restore. Any other value, Restore included, goes back
                    // to Auto, so repeated taps alternate Auto, Restore, Auto.
                    if (ProcessingMode == ImageProcessingMode.Auto)
                    {
                        ProcessingMode = ImageProcessingMode.Restore;
                    }
                    else
                    {
                        ProcessingMode = ImageProcessingMode.Auto;
                    }

                    // The order matters. Subscribers see the new mode first, then the button is
                    // relabelled, and only then does the external command run, so each of them
                    // sees a consistent state.
                    ProcessingModeChanged(ProcessingMode);
                    UpdateModeButton();

                    // Comparing with true covers both a null command and a CanExecute that returns
                    // false. In either case the mode still changes and the event still fires, but
                    // nothing external runs.
                    if (ProcessingModeCommand?.CanExecute(ProcessingMode) == true)
                    {
                        ProcessingModeCommand.Execute(ProcessingMode);
                    }
                }, "internalprocessingmodecommand");
            }

            // The button joins the accessibility tree only when its visible text is not blank. Its
            // spoken name is the same text, so a mode without a text label is hidden from
            // assistive tools.
            ProcessingModeButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace(ProcessingModeButton.Text);
            ProcessingModeButton.AccessibilityName = ProcessingModeButton.Text;
        }

        #endregion

        #region Zoom

        /// <summary>
        /// Reset image zoom if needed.
        /// </summary>
        public void ResetZoom()
        {
            // Delegates to the zoom container so callers can return the image to its unzoomed
            // state, for example before showing a new file.
            ZoomContentView.ResetZoom();
        }

        #endregion

        #region Cancel preview button

        /// <summary>
        /// Gets or sets the cancel preview text.
        /// </summary>
        /// <value>The cancel preview text.</value>
        public string CancelPreviewText
        {
            get => (string)GetValue(CancelPreviewTextProperty);
            set => SetValue(CancelPreviewTextProperty, value);
        }

        /// <summary>
        /// Only the button's visible text is set here. The accessible name is a separate property,
        /// so setting the text alone does not make the button readable by assistive tools.
        /// </summary>
        public static readonly BindableProperty CancelPreviewTextProperty = BindableProperty.Create(
            nameof(CancelPreviewText), typeof(string), typeof(CameraImagePreviewView),
            null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).CancelPhotoButton.Text = (string)newValue;
            });

        /// <summary>
        /// Gets or sets the cancel preview accessible name.
        /// </summary>
        /// <value>The cancel preview accessible name.</value>
        public string CancelPreviewAccessibleName
        {
            get => (string)GetValue(CancelPreviewAccessibleNameProperty);
            set => SetValue(CancelPreviewAccessibleNameProperty, value);
        }

        /// <summary>
        /// Setting a blank or null name also removes the cancel button from the accessibility tree.
        /// Setting a non-blank name adds it back.
        /// </summary>
        public static readonly BindableProperty CancelPreviewAccessibleNameProperty = BindableProperty.Create(
            nameof(CancelPreviewAccessibleName), typeof(string), typeof(CameraImagePreviewView),
            null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).CancelPhotoButton.AccessibilityName = (string)newValue;
                ((CameraImagePreviewView)bindable).CancelPhotoButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace((string)newValue);
            });

        /// <summary>
        /// Gets or sets the cancel preview command.
        /// Remember to hide the preview if you want it to hide when cancelling.
        /// </summary>
        /// <value>The cancel preview command.</value>
        public ICommand CancelPreviewCommand
        {
            get => (ICommand)GetValue(CancelPreviewCommandProperty);
            set => SetValue(CancelPreviewCommandProperty, value);
        }

        /// <summary>
        /// This lambda is in the propertyChanging slot, since the two nulls before it fill the
        /// validate and changed parameters. It therefore runs just before the new value is stored,
        /// and it copies newValue onto CancelPhotoButton.Command.
        /// </summary>
        public static readonly BindableProperty CancelPreviewCommandProperty = BindableProperty.Create(
            nameof(CancelPreviewCommand), typeof(ICommand), typeof(CameraImagePreviewView), null,
            BindingMode.OneWayToSource, null, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).CancelPhotoButton.Command = (ICommand)newValue;
            });

        public double CancelPreviewTextFontSize
        {
            get => (double)GetValue(CancelPreviewTextFontSizeProperty);
            set => SetValue(CancelPreviewTextFontSizeProperty, value);
        }

        public static readonly BindableProperty CancelPreviewTextFontSizeProperty = BindableProperty.Create(
            nameof(CancelPreviewTextFontSize), typeof(double), typeof(CameraImagePreviewView),
            12.0, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).CancelPhotoButton.FontSize = (double)newValue;
            });

        public Color CancelPreviewTextColor
        {
            get => (Color)GetValue(CancelPreviewTextColorProperty);
            set => SetValue(CancelPreviewTextColorProperty, value);
        }

        public static readonly BindableProperty CancelPreviewTextColorProperty = BindableProperty.Create(
            nameof(CancelPreviewTextColor), typeof(Color), typeof(CameraImagePreviewView), Color.White,
            BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).CancelPhotoButton.NormalTextColor = (Color)newValue;
            });

        public string CancelPreviewTextFontFamily
        {
            get => (string)GetValue(CancelPreviewTextFontFamilyProperty);
            set => SetValue(CancelPreviewTextFontFamilyProperty, value);
        }

        public static readonly BindableProperty CancelPreviewTextFontFamilyProperty = BindableProperty.Create(
            nameof(CancelPreviewTextFontFamily), typeof(string), typeof(CameraImagePreviewView), null,
            BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).CancelPhotoButton.FontFamily = (string)newValue;
            });

        #endregion

        #region Confirm preview button

        /// <summary>
        /// Gets or sets the confirm preview text.
        /// </summary>
        /// <value>The confirm preview text.</value>
        public string ConfirmPreviewText
        {
            get => (string)GetValue(ConfirmPreviewTextProperty);
            set => SetValue(ConfirmPreviewTextProperty, value);
        }

        public static readonly BindableProperty ConfirmPreviewTextProperty = BindableProperty.Create(
            nameof(ConfirmPreviewText), typeof(string), typeof(CameraImagePreviewView),
            null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ConfirmPhotoButton.Text = (string)newValue;
            });

        /// <summary>
        /// Gets or sets the confirm preview accessible name.
        /// </summary>
        /// <value>The confirm preview accessible name.</value>
        public string ConfirmPreviewAccessibleName
        {
            get => (string)GetValue(ConfirmPreviewAccessibleNameProperty);
            set => SetValue(ConfirmPreviewAccessibleNameProperty, value);
        }

        public static readonly BindableProperty ConfirmPreviewAccessibleNameProperty = BindableProperty.Create(
            nameof(ConfirmPreviewAccessibleName), typeof(string), typeof(CameraImagePreviewView),
            null, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ConfirmPhotoButton.AccessibilityName = (string)newValue;
                ((CameraImagePreviewView)bindable).ConfirmPhotoButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace((string)newValue);
            });

        /// <summary>
        /// Gets or sets the confirm preview command.
        /// </summary>
        /// <value>The confirm preview command.</value>
        public ICommand ConfirmPreviewCommand
        {
            get => (ICommand)GetValue(ConfirmPreviewCommandProperty);
            set => SetValue(ConfirmPreviewCommandProperty, value);
        }

        /// <summary>
        /// Like the cancel command, this is wired through the propertyChanging slot.
        /// ConfirmPhotoButton receives newValue before the bindable store is updated.
        /// </summary>
        public static readonly BindableProperty ConfirmPreviewCommandProperty = BindableProperty.Create(
            nameof(ConfirmPreviewCommand), typeof(ICommand), typeof(CameraImagePreviewView), null,
            BindingMode.OneWayToSource, null, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ConfirmPhotoButton.Command = (ICommand)newValue;
            });

        public double ConfirmPreviewTextFontSize
        {
            get => (double)GetValue(ConfirmPreviewTextFontSizeProperty);
            set => SetValue(ConfirmPreviewTextFontSizeProperty, value);
        }

        public static readonly BindableProperty ConfirmPreviewTextFontSizeProperty = BindableProperty.Create(
            nameof(ConfirmPreviewTextFontSize), typeof(double), typeof(CameraImagePreviewView),
            12.0, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ConfirmPhotoButton.FontSize = (double)newValue;
            });

        public Color ConfirmPreviewTextColor
        {
            get => (Color)GetValue(ConfirmPreviewTextColorProperty);
            set => SetValue(ConfirmPreviewTextColorProperty, value);
        }

        public static readonly BindableProperty ConfirmPreviewTextColorProperty = BindableProperty.Create(
            nameof(ConfirmPreviewTextColor), typeof(Color), typeof(CameraImagePreviewView), Color.White,
            BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ConfirmPhotoButton.NormalTextColor = (Color)newValue;
            });

        public string ConfirmPreviewTextFontFamily
        {
            get => (string)GetValue(ConfirmPreviewTextFontFamilyProperty);
            set => SetValue(ConfirmPreviewTextFontFamilyProperty, value);
        }

        public static readonly BindableProperty ConfirmPreviewTextFontFamilyProperty = BindableProperty.Create(
            nameof(ConfirmPreviewTextFontFamily), typeof(string), typeof(CameraImagePreviewView), null,
            BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
            {
                ((CameraImagePreviewView)bindable).ConfirmPhotoButton.FontFamily = (string)newValue;
            });

        #endregion

        /// <summary>
        /// The setter is private, so only the constructor and the internal toggle command change
        /// the mode. Callers read it here or receive it through ProcessingModeChanged and
        /// ProcessingModeCommand.
        /// </summary>
        public ImageProcessingMode ProcessingMode { get; private set; }
    }
}
