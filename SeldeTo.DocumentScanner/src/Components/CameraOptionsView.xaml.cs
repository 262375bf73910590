/*
 * A Xamarin.Forms view that drives three buttons declared in its XAML: CloseButton,
 * CaptureModeButton and FlashButton. Each bindable property either copies its new value straight
 * onto one button or calls an update method that works out the icon, text and accessibility name
 * from the current capture or flash mode. The constructor calls those update methods once to apply
 * the initial values, because change callbacks run only when a value actually changes.
 * SetDeviceOrientation turns the flash and close buttons along the shorter arc, using the running
 * angle kept in _iconRotation. The capture mode button is never rotated.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

using NormeZo.Commons.Components;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;
using NormeZo.Utils.Converters;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: EmbeddedResources]

namespace SeldeTo.DocumentScanner.Components
{
	public partial class CameraOptionsView : ContentView
	{
		/// <summary>
		/// Target icon angles in degrees for each known orientation: portrait 0, home button right
		/// 90, upside down 180, home button left 270. UNKNOWN has no entry, and
		/// SetDeviceOrientation returns before looking it up.
		/// </summary>
		private static readonly Mapper<DeviceOrientation, int> _rotationMapper
			= new Mapper<DeviceOrientation, int>
			{
				{
					DeviceOrientation.PORTRAIT,
					0
				},
				{
					DeviceOrientation.LANDSCAPE_HOMEBUTTON_RIGHT,
					90
				},
				{
					DeviceOrientation.PORTRAIT_UPSIDEDOWN,
					180
				},
				{
					DeviceOrientation.LANDSCAPE_HOMEBUTTON_LEFT,
					270
				}
			};

		/// <summary>
		/// Running rotation last handed to the flash and close buttons. It starts at 0, which
		/// matches portrait. It is not wrapped to 0..360, so after several turns it can read -90,
		/// -270 or 450.
		/// </summary>
		private int _iconRotation;

		#region Bindable object properties

		/// <summary>
		/// The -1.0 default is copied to IconWidthRequest as is. When nothing is ever bound, it
		/// reaches the button only through UpdateCloseButton in the constructor.
		/// </summary>
		public static readonly BindableProperty CloseIconWidthProperty = BindableProperty.Create(
			nameof(CloseIconWidth),
			typeof(double),
			typeof(CameraOptionsView),
			-1.0,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CloseButton.IconWidthRequest = (double)newValue);

		public static readonly BindableProperty CloseIconHeightProperty = BindableProperty.Create(
			nameof(CloseIconHeight),
			typeof(double),
			typeof(CameraOptionsView),
			-1.0,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CloseButton.IconHeightRequest = (double)newValue);

		public static readonly BindableProperty CloseIconSourceProperty = BindableProperty.Create(
			nameof(CloseIconSource),
			typeof(ImageSource),
			typeof(CameraOptionsView),
			default(ImageSource),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CloseButton.NormalIconSource = (ImageSource)newValue);

		/// <summary>
		/// Besides the name, this decides whether the close button is exposed to accessibility: a
		/// null, empty or whitespace name takes it out of the tree. UpdateCloseButton does not
		/// touch these two button properties, so until a value is set they keep whatever the XAML
		/// gives them.
		/// </summary>
		public static readonly BindableProperty CloseAccessibleNameProperty = BindableProperty.Create(
			nameof(CloseAccessibleName),
			typeof(string),
			typeof(CameraOptionsView),
			default(string),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) =>
			{
				var cameraOptionsView = (CameraOptionsView)bindable;

				cameraOptionsView.CloseButton.AccessibilityName = (string)newValue;
				cameraOptionsView.CloseButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace((string)newValue);
			});

		/// <summary>
		/// The extra null moves the lambda into the propertyChanging slot, so it runs just before
		/// the new value is stored. The button still receives newValue, so the result is the same
		/// command.
		/// </summary>
		public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(
			nameof(CloseCommand),
			typeof(ICommand),
			typeof(CameraOptionsView),
			default(ICommand),
			BindingMode.OneWay,
			null,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CloseButton.Command = (ICommand)newValue);

		/// <summary>
		/// A mode change rebuilds the whole mode button. The four auto and manual icon and text
		/// properties below do the same, so the button shows the current mode's content whichever
		/// of them is set last.
		/// </summary>
		public static readonly BindableProperty CaptureModeProperty = BindableProperty.Create(
			nameof(CaptureMode),
			typeof(CameraCaptureMode),
			typeof(CameraOptionsView),
			default(CameraCaptureMode),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateModeButton());

		/// <summary>
		/// Like CloseCommand, this callback sits in the propertyChanging slot and passes newValue
		/// to the button before the property stores it.
		/// </summary>
		public static readonly BindableProperty CaptureModeCommandProperty = BindableProperty.Create(
			nameof(CaptureModeCommand),
			typeof(ICommand),
			typeof(CameraOptionsView),
			default(ICommand),
			BindingMode.OneWay,
			null,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CaptureModeButton.Command = (ICommand)newValue);

		public static readonly BindableProperty CaptureModeIconWidthProperty = BindableProperty.Create(
			nameof(CaptureModeIconWidth),
			typeof(double),
			typeof(CameraOptionsView),
			-1.0,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CaptureModeButton.IconWidthRequest = (double)newValue);

		public static readonly BindableProperty CaptureModeIconHeightProperty = BindableProperty.Create(
			nameof(CaptureModeIconHeight),
			typeof(double),
			typeof(CameraOptionsView),
			-1.0,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CaptureModeButton.IconHeightRequest = (double)newValue);

		public static readonly BindableProperty CaptureModeTextFontFamilyProperty = BindableProperty.Create(
			nameof(CaptureModeTextFontFamily),
			typeof(string),
			typeof(CameraOptionsView),
			default(string), BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CaptureModeButton.FontFamily = (string)newValue);

		public static readonly BindableProperty CaptureModeTextFontAttributesProperty = BindableProperty.Create(
			nameof(CaptureModeTextFontAttributes),
			typeof(FontAttributes),
			typeof(CameraOptionsView),
			default(FontAttributes),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CaptureModeButton.FontAttributes = (FontAttributes)newValue);

		/// <summary>
		/// The 12.0 size and the white colour below are pushed to the button only when a different
		/// value is set. The constructor's UpdateModeButton sets only the icon, text and
		/// accessibility, so until then the button keeps its XAML font and colour.
		/// </summary>
		public static readonly BindableProperty CaptureModeTextFontSizeProperty = BindableProperty.Create(
			nameof(CaptureModeTextFontSize),
			typeof(double),
			typeof(CameraOptionsView),
			12.0,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CaptureModeButton.FontSize = (double)newValue);

		public static readonly BindableProperty CaptureModeTextColorProperty = BindableProperty.Create(
			nameof(CaptureModeTextColor),
			typeof(Color),
			typeof(CameraOptionsView),
			Color.White,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).CaptureModeButton.NormalTextColor = (Color)newValue);

		public static readonly BindableProperty CaptureAutoModeIconSourceProperty = BindableProperty.Create(
			nameof(CaptureAutoModeIconSource),
			typeof(ImageSource),
			typeof(CameraOptionsView),
			default(ImageSource),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateModeButton());

		public static readonly BindableProperty CaptureAutoModeTextProperty = BindableProperty.Create(
			nameof(CaptureAutoModeText),
			typeof(string),
			typeof(CameraOptionsView),
			default(string),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateModeButton());

		public static readonly BindableProperty CaptureManualModeIconSourceProperty = BindableProperty.Create(
			nameof(CaptureManualModeIconSource),
			typeof(ImageSource),
			typeof(CameraOptionsView),
			default(ImageSource),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateModeButton());

		public static readonly BindableProperty CaptureManualModeTextProperty = BindableProperty.Create(
			nameof(CaptureManualModeText),
			typeof(string),
			typeof(CameraOptionsView),
			default(string),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateModeButton());

		/// <summary>
		/// Only toggles FlashButton.IsVisible. The false default is never applied by the
		/// constructor, so the first visibility comes from the XAML until a different value is set.
		/// </summary>
		public static readonly BindableProperty IsFlashAvailableProperty = BindableProperty.Create(
			nameof(IsFlashAvailable),
			typeof(bool),
			typeof(CameraOptionsView),
			false,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).FlashButton.IsVisible = (bool)newValue);

		/// <summary>
		/// A new flash mode refreshes both the icon and the accessibility name through
		/// UpdateFlashButton. The icon source properties also call UpdateFlashButton, but the
		/// accessible name properties below call only UpdateFlashAccessibility.
		/// </summary>
		public static readonly BindableProperty FlashModeProperty = BindableProperty.Create(
			nameof(FlashMode),
			typeof(CameraFlashMode),
			typeof(CameraOptionsView),
			default(CameraFlashMode),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateFlashButton());

		/// <summary>
		/// Also registered in the propertyChanging slot. The button gets newValue just before it is
		/// stored.
		/// </summary>
		public static readonly BindableProperty FlashModeCommandProperty = BindableProperty.Create(
			nameof(FlashModeCommand),
			typeof(ICommand),
			typeof(CameraOptionsView),
			default(ICommand),
			BindingMode.OneWay,
			null,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).FlashButton.Command = (ICommand)newValue);

		/// <summary>
		/// The flash sizes are applied here directly and again by UpdateFlashIcons each time the
		/// mode or a flash icon changes.
		/// </summary>
		public static readonly BindableProperty FlashIconsWidthProperty = BindableProperty.Create(
			nameof(FlashIconsWidth),
			typeof(double),
			typeof(CameraOptionsView),
			-1.0,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).FlashButton.IconWidthRequest = (double)newValue);

		public static readonly BindableProperty FlashIconsHeightProperty = BindableProperty.Create(
			nameof(FlashIconsHeight),
			typeof(double),
			typeof(CameraOptionsView),
			-1.0,
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).FlashButton.IconHeightRequest = (double)newValue);

		public static readonly BindableProperty FlashOffIconSourceProperty = BindableProperty.Create(
			nameof(FlashOffIconSource),
			typeof(ImageSource),
			typeof(CameraOptionsView),
			default(ImageSource),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateFlashButton());

		public static readonly BindableProperty FlashOffAccessibleNameProperty = BindableProperty.Create(
			nameof(FlashOffAccessibleName),
			typeof(string),
			typeof(CameraOptionsView),
			default(string),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateFlashAccessibility());

		public static readonly BindableProperty FlashAutoIconSourceProperty = BindableProperty.Create(
			nameof(FlashAutoIconSource),
			typeof(ImageSource),
			typeof(CameraOptionsView),
			default(ImageSource),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateFlashButton());

		public static readonly BindableProperty FlashAutoAccessibleNameProperty = BindableProperty.Create(
			nameof(FlashAutoAccessibleName),
			typeof(string),
			typeof(CameraOptionsView),
			default(string),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateFlashAccessibility());

		public static readonly BindableProperty FlashTorchIconSourceProperty = BindableProperty.Create(
			nameof(FlashTorchIconSource),
			typeof(ImageSource),
			typeof(CameraOptionsView),
			default(ImageSource),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateFlashButton());

		public static readonly BindableProperty FlashTorchAccessibleNameProperty = BindableProperty.Create(
			nameof(FlashTorchAccessibleName),
			typeof(string),
			typeof(CameraOptionsView),
			default(string),
			BindingMode.OneWay,
			null,
			(bindable, oldValue, newValue) => ((CameraOptionsView)bindable).UpdateFlashAccessibility());
		#endregion

		#region Propriétés

		public double CloseIconWidth
		{
			get => (double)GetValue(CloseIconWidthProperty);
			set => SetValue(CloseIconWidthProperty, value);
		}

		public double CloseIconHeight
		{
			get => (double)GetValue(CloseIconHeightProperty);
			set => SetValue(CloseIconHeightProperty, value);
		}

		public ImageSource CloseIconSource
		{
			get => (ImageSource)GetValue(CloseIconSourceProperty);
			set => SetValue(CloseIconSourceProperty, value);
		}

		public string CloseAccessibleName
		{
			get => (string)GetValue(CloseAccessibleNameProperty);
			set => SetValue(CloseAccessibleNameProperty, value);
		}

		public ICommand CloseCommand
		{
			get => (ICommand)GetValue(CloseCommandProperty);
			set => SetValue(CloseCommandProperty, value);
		}

		public CameraCaptureMode CaptureMode
		{
			get => (CameraCaptureMode)GetValue(CaptureModeProperty);
			set => SetValue(CaptureModeProperty, value);
		}

		public ICommand CaptureModeCommand
		{
			get => (ICommand)GetValue(CaptureModeCommandProperty);
			set => SetValue(CaptureModeCommandProperty, value);
		}

		public double CaptureModeIconWidth
		{
			get => (double)GetValue(CaptureModeIconWidthProperty);
			set => SetValue(CaptureModeIconWidthProperty, value);
		}

		public double CaptureModeIconHeight
		{
			get => (double)GetValue(CaptureModeIconHeightProperty);
			set => SetValue(CaptureModeIconHeightProperty, value);
		}

		public string CaptureModeTextFontFamily
		{
			get => (string)GetValue(CaptureModeTextFontFamilyProperty);
			set => SetValue(CaptureModeTextFontFamilyProperty, value);
		}

		public FontAttributes CaptureModeTextFontAttributes
		{
			get => (FontAttributes)GetValue(CaptureModeTextFontAttributesProperty);
			set => SetValue(CaptureModeTextFontAttributesProperty, value);

		}

		public double CaptureModeTextFontSize
		{
			get => (double)GetValue(CaptureModeTextFontSizeProperty);
			set => SetValue(CaptureModeTextFontSizeProperty, value);
		}

		public Color CaptureModeTextColor
		{
			get => (Color)GetValue(CaptureModeTextColorProperty);
			set => SetValue(CaptureModeTextColorProperty, value);
		}

		public ImageSource CaptureAutoModeIconSource
		{
			get => (ImageSource)GetValue(CaptureAutoModeIconSourceProperty);
			set => SetValue(CaptureAutoModeIconSourceProperty, value);
		}

		public string CaptureAutoModeText
		{
			get => (string)GetValue(CaptureAutoModeTextProperty);
			set => SetValue(CaptureAutoModeTextProperty, value);
		}

		public ImageSource CaptureManualModeIconSource
		{
			get => (ImageSource)GetValue(CaptureManualModeIconSourceProperty);
			set => SetValue(CaptureManualModeIconSourceProperty, value);
		}

		public string CaptureManualModeText
		{
			get => (string)GetValue(CaptureManualModeTextProperty);
			set => SetValue(CaptureManualModeTextProperty, value);
		}

		public bool IsFlashAvailable
		{
			get => (bool)GetValue(IsFlashAvailableProperty);
			set => SetValue(IsFlashAvailableProperty, value);
		}

		public CameraFlashMode FlashMode
		{
			get => (CameraFlashMode)GetValue(FlashModeProperty);
			set => SetValue(FlashModeProperty, value);
		}

		public ICommand FlashModeCommand
		{
			get => (ICommand)GetValue(FlashModeCommandProperty);
			set => SetValue(FlashModeCommandProperty, value);
		}

		public double FlashIconsWidth
		{
			get => (double)GetValue(FlashIconsWidthProperty);
			set => SetValue(FlashIconsWidthProperty, value);
		}

		public double FlashIconsHeight
		{
			get => (double)GetValue(FlashIconsHeightProperty);
			set => SetValue(FlashIconsHeightProperty, value);
		}

		public ImageSource FlashOffIconSource
		{
			get => (ImageSource)GetValue(FlashOffIconSourceProperty);
			set => SetValue(FlashOffIconSourceProperty, value);
		}

		public string FlashOffAccessibleName
		{
			get => (string)GetValue(FlashOffAccessibleNameProperty);
			set => SetValue(FlashOffAccessibleNameProperty, value);
		}

		public ImageSource FlashAutoIconSource
		{
			get => (ImageSource)GetValue(FlashAutoIconSourceProperty);
			set => SetValue(FlashAutoIconSourceProperty, value);
		}

		public string FlashAutoAccessibleName
		{
			get => (string)GetValue(FlashAutoAccessibleNameProperty);
			set => SetValue(FlashAutoAccessibleNameProperty, value);
		}

		public ImageSource FlashTorchIconSource
		{
			get => (ImageSource)GetValue(FlashTorchIconSourceProperty);
			set => SetValue(FlashTorchIconSourceProperty, value);
		}

		public string FlashTorchAccessibleName
		{
			get => (string)GetValue(FlashTorchAccessibleNameProperty);
			set => SetValue(FlashTorchAccessibleNameProperty, value);
		}
		#endregion

		#region Constructeurs
		/// <summary>
		/// InitializeComponent must run first, because it creates the named buttons that the update
		/// methods write to. The three update calls then apply the initial values that change
		/// callbacks never deliver. default(CameraFlashMode) must be Auto, Off or Torch, or
		/// UpdateFlashButton throws while the view is being built.
		/// </summary>
		public CameraOptionsView()
		{
			InitializeComponent();

			UpdateCloseButton();
			UpdateFlashButton();
			UpdateModeButton();
		}
		#endregion

		#region Méthodes
		/// <summary>
		/// Called only from the constructor. Later changes reach the close button through the
		/// individual property callbacks.
		/// </summary>
		private void UpdateCloseButton()
		{
			CloseButton.IconWidthRequest = CloseIconWidth;
			CloseButton.IconHeightRequest = CloseIconHeight;
			CloseButton.NormalIconSource = CloseIconSource;
		}

		/// <summary>
		/// Any mode other than Auto shows the manual icon and text. The button's accessibility name
		/// is its visible text, and whitespace or missing text takes the button out of the
		/// accessibility tree. Both are set after the text because they read
		/// CaptureModeButton.Text.
		/// </summary>
		private void UpdateModeButton()
		{
			if (CaptureMode == CameraCaptureMode.Auto)
			{
				CaptureModeButton.NormalIconSource = CaptureAutoModeIconSource;
				CaptureModeButton.Text = CaptureAutoModeText;
			}
			else
			{
				CaptureModeButton.NormalIconSource = CaptureManualModeIconSource;
				CaptureModeButton.Text = CaptureManualModeText;
			}

			CaptureModeButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace(CaptureModeButton.Text);
			CaptureModeButton.AccessibilityName = CaptureModeButton.Text;
		}

		/// <summary>
		/// Sets the icon, then the accessibility name. Both read FlashMode, so an unhandled mode
		/// throws from GetFlashIcon before the accessibility step runs.
		/// </summary>
		private void UpdateFlashButton()
		{
			UpdateFlashIcons();
			UpdateFlashAccessibility();
		}

		private void UpdateFlashIcons()
		{
			FlashButton.IconWidthRequest = FlashIconsWidth;
			FlashButton.IconHeightRequest = FlashIconsHeight;
			FlashButton.NormalIconSource = GetFlashIcon(FlashMode);
		}

		/// <summary>
		/// Maps a flash mode to the matching bound icon. It returns null if that icon has not been
		/// set, and throws ArgumentException for any value other than the three handled modes.
		/// </summary>
		private ImageSource GetFlashIcon(CameraFlashMode flashmode)
		{
			switch (flashmode)
			{
				case CameraFlashMode.Auto:
					return FlashAutoIconSource;
				case CameraFlashMode.Off:
					return FlashOffIconSource;
				case CameraFlashMode.Torch:
					return FlashTorchIconSource;
				default:
					throw new ArgumentException($"Unrecognized flash mode: {flashmode}", nameof(flashmode));
			}
		}

		/// <summary>
		/// Reads FlashMode itself rather than taking a parameter, and throws
		/// InvalidOperationException for an unhandled mode. The tree check at the end runs after
		/// the name is chosen, so an empty name for the current mode hides the button from
		/// accessibility.
		/// </summary>
		private void UpdateFlashAccessibility()
		{
			switch (FlashMode)
			{
				case CameraFlashMode.Auto:
					FlashButton.AccessibilityName = FlashAutoAccessibleName;
					break;

				case CameraFlashMode.Off:
					FlashButton.AccessibilityName = FlashOffAccessibleName;
					break;

				case CameraFlashMode.Torch:
					FlashButton.AccessibilityName = FlashTorchAccessibleName;
					break;

				default:
					throw new InvalidOperationException($"Unrecognized flash mode: {FlashMode}");
			}

			FlashButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace(FlashButton.AccessibilityName);
		}

		/// <summary>
		/// Computes the shortest signed turn from the current angle to the orientation's target
		/// angle and adds it to the running angle. The buttons therefore never spin the long way
		/// round, for example 270 degrees when 90 in the other direction would do.
		/// </summary>
		internal void SetDeviceOrientation(DeviceOrientation deviceOrientation, bool animated)
		{
			// An unknown orientation leaves both the buttons and _iconRotation unchanged.
			if (deviceOrientation == DeviceOrientation.UNKNOWN)
				return;

			int rotation = _rotationMapper.To(deviceOrientation);
			int delta = rotation - _iconRotation;

			// Wraps delta into -180..180. Example: the running angle is 0 and the target is 270,
			// so delta is 270, which becomes -90 and gives a running angle of -90. Going back to
			// portrait gives delta 90 and a running angle of 0. A delta of exactly 180 or -180 is
			// kept as is.
			if (delta > 180)
			{
				delta -= 360;
			}
			else if (delta < -180)
			{
				delta += 360;
			}

			// The stored angle grows by the wrapped delta instead of being reset to the target.
			// From -90, a target of 180 gives delta 270, wrapped to -90, so the running angle
			// becomes -180. This keeps each RotateTo a short move from wherever the button last
			// stopped.
			_iconRotation += delta;

			UpdateIconRotation(_iconRotation, animated);
		}

		/// <summary>
		/// Applies the same absolute angle to the flash and close buttons. Because the running
		/// angle is unwrapped, values such as -90 and 270 look the same on screen.
		/// </summary>
		private void UpdateIconRotation(int rotation, bool animated)
		{
			if (animated)
			{
				// Any rotation still in progress is stopped first, so the new animation starts
				// from the button's current angle instead of racing an older RotateTo on the same
				// button.
				FlashButton.CancelAnimations();
				CloseButton.CancelAnimations();

				// Both 250 ms rotations start together and are awaited as one task. The work is
				// handed to MainThread.Enqueue, while the cancellation above has already run on
				// the caller's thread.
				MainThread.Enqueue(
					async () =>
					await Task.WhenAll(
					FlashButton.RotateTo(rotation, 250),
					CloseButton.RotateTo(rotation, 250)));
			}
			else
			{
				// Without animation the angle is set at once, and no running animation is
				// cancelled on this path.
				FlashButton.Rotation = rotation;
				CloseButton.Rotation = rotation;
			}
		}
		#endregion
	}
}
