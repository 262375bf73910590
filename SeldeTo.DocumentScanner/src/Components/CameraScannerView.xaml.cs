#region

using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

#endregion

namespace SeldeTo.DocumentScanner.Components
{
	public partial class CameraScannerView : ContentView, IDisposable
	{
		/// <summary>
		/// Both OptionsView commands built in the constructor are created with this same domain.
		/// </summary>
		internal const string COMMANDS_DOMAIN = "CameraScannerCommands";
		private readonly CameraLiveView _liveView;
		private readonly CameraOverlayView _overlayView;
		private bool _disposed;

		public CameraScannerView()
		{
			InitializeComponent();

			// This is read once, from the rear camera, when the view is built.
			OptionsView.IsFlashAvailable = CrossDeviceService.CameraInfos.IsCameraRearHasFlashAvailable;

			// These values are read from this view's bindable properties at construction time.
			// Later changes are forwarded by the property-changed callbacks.
			_liveView = new CameraLiveView {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = BackgroundColor,
				ContourAreaColor = ContourAreaColor
			};

			// OverlayStabilizeText is not copied here; it reaches the overlay only when it is set.
			_overlayView = new CameraOverlayView {
				OverlayMode = OverlayMode,
				OverlayTextFontFamily = OverlayTextFontFamily,
				OverlayTextFontAttributes = OverlayTextFontAttributes,
				OverlayTextFontSize = OverlayTextFontSize,
				OverlayTextColor = OverlayTextColor,
				OverlayCaptureText = OverlayCaptureText,
				OverlayResearchText = OverlayResearchText,
				IsVisible = false
			};

			// Proportional flags with bounds (0, 0, 1, 1) make both views fill the whole layout,
			// with the overlay lying exactly over the preview.
			AbsoluteLayout.SetLayoutFlags(_liveView, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutFlags(_overlayView, AbsoluteLayoutFlags.All);

			AbsoluteLayout.SetLayoutBounds(_liveView, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutBounds(_overlayView, new Rectangle(0, 0, 1, 1));

			// These calls sync OptionsView and the overlay with the values the live view starts
			// with. The PropertyChanged subscription below only reports later changes.
			UpdateFlash();
			UpdateCaptureMode();
			// This runs after the overlay was built from OverlayMode, so the host's OverlayMode is
			// replaced right away. The new mode comes from the live view's capture mode and
			// capture state.
			UpdateCaptureState();

			// Flips between Auto and Manual. The new mode reaches OptionsView, the overlay and
			// CaptureModeChanged only through HandleOnLiveViewPropertyChanged.
			OptionsView.CaptureModeCommand = new ExclusiveCommand(() => {
				if (_liveView != null)
					_liveView.CaptureMode = _liveView.CaptureMode == CameraCaptureMode.Auto ? CameraCaptureMode.Manual : CameraCaptureMode.Auto;
			}, COMMANDS_DOMAIN);
			OptionsView.FlashModeCommand = new ExclusiveCommand(() => {
				if (_liveView == null)
					return;
				// Each tap cycles Off, then Auto, then Torch, then back to Off. An unexpected mode
				// restarts the cycle at Auto. The OptionsView icon only follows through
				// HandleOnLiveViewPropertyChanged, not here.
				switch (_liveView.FlashMode) {
					case CameraFlashMode.Auto:
						_liveView.FlashMode = CameraFlashMode.Torch;
						break;
					case CameraFlashMode.Off:
						_liveView.FlashMode = CameraFlashMode.Auto;
						break;
					case CameraFlashMode.Torch:
						_liveView.FlashMode = CameraFlashMode.Off;
						break;
					default:
						_liveView.FlashMode = CameraFlashMode.Auto;
						break;
				}
			}, COMMANDS_DOMAIN);

			// This handler is the only route by which live view changes reach OptionsView, the
			// overlay and the public events. Dispose removes it.
			if (_liveView != null)
				_liveView.PropertyChanged += HandleOnLiveViewPropertyChanged;
		}

		public void Stop()
		{
			// The overlay is hidden before detaching, so the next Start shows it again only after
			// its one-second delay. Both views stay in their fields and are reused by Start.
			_overlayView.IsVisible = false;
			CameraLiveViewLayout.Children.Clear();
		}

		public void Start()
		{
			// This guard makes repeated Start calls add nothing and schedule no second reveal.
			// Stop clears the children, which lets the next Start attach the views again.
			if (CameraLiveViewLayout.Children.Count == 0)
			{
				// The live view is added first so that the overlay, added after it, is drawn above
				// it in the AbsoluteLayout.
				CameraLiveViewLayout.Children.Add(_liveView);
				CameraLiveViewLayout.Children.Add(_overlayView);

				// The overlay stays hidden for the first second after each Start. The delay
				// completes on a thread-pool thread, so the reveal is posted back to the main
				// thread.
				Task.Run(async () => {
					await Task.Delay(1000);
					Device.BeginInvokeOnMainThread(() => {
						_overlayView.IsVisible = true;
					});
				});
			}
		}

		/// <summary>
		/// True only when both views are attached. It is false before the first Start and after
		/// Stop.
		/// </summary>
		public bool IsStart => CameraLiveViewLayout.Children.Contains(_liveView) && CameraLiveViewLayout.Children.Contains(_overlayView);

		/// <summary>
		/// Propriété Colors_BackgroundColor. Obtient ou définit la couleur d'arrière plan des composants inclus.
		/// </summary>
		public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(CameraScannerView), Color.Black, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
			CameraScannerView cameraScanner = (CameraScannerView) bindable;
			cameraScanner.CameraLiveViewLayout.BackgroundColor = (Color) newValue;
			cameraScanner.OptionsView.BackgroundColor = (Color) newValue;
			if (cameraScanner._liveView != null)
				cameraScanner._liveView.BackgroundColor = (Color) newValue;
			cameraScanner.ManualButton.BackgroundColor = (Color) newValue;
		});

		/// <summary>
		/// Obtient ou définit la couleur du contour d'une zone par l'IA.
		/// </summary>
		public Color ContourAreaColor {
			get { return (Color) GetValue(ContourAreaColorProperty); }
			set { SetValue(ContourAreaColorProperty, value); }
		}
		public static readonly BindableProperty ContourAreaColorProperty = BindableProperty.Create(nameof(ContourAreaColor), typeof(Color), typeof(CameraScannerView), Color.Blue, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			CameraScannerView cameraScanner = (CameraScannerView) bindable;
			if(cameraScanner._liveView != null)
				cameraScanner._liveView.ContourAreaColor = (Color) newValue;
		});

		/// <summary>
		/// Obtient ou définit le nom de fichier utilisé pour une sauvegarde automatique.
		/// </summary>
		public string FileName
		{
			get { return (string)GetValue(FileNameProperty); }
			set { SetValue(FileNameProperty, value); }
		}
		/// <summary>
		/// Unless FileName is set, the live view names each photo from the current time: "Photo "
		/// followed by 14 digits, year, month, day, hour, minute and second.
		/// </summary>
		public static readonly BindableProperty FileNameProperty = BindableProperty.Create(nameof(FileName), typeof(string), typeof(CameraScannerView), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			CameraScannerView cameraScanner = (CameraScannerView) bindable;
			if (cameraScanner._liveView != null)
				cameraScanner._liveView.FileName = (string) newValue;
		});

		/// <summary>
		/// Propriété CloseIcon_Width. Obtient ou définit la largeur de l'icone du bouton close.
		/// </summary>
		public double CloseIconWidth
		{
			get { return (double)GetValue(CloseIconWidthProperty); }
			set { SetValue(CloseIconWidthProperty, value); }
		}
		public static readonly BindableProperty CloseIconWidthProperty = BindableProperty.Create(nameof(CloseIconWidth), typeof(double), typeof(CameraOptionsView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CloseIconWidth = (double) newValue;
		});

		/// <summary>
		/// Propriété CloseIcon_Height. Obtient ou définit la hauteur de l'icone du bouton close.
		/// </summary>
		public double CloseIconHeight {
			get { return (double)GetValue(CloseIconHeightProperty); }
			set { SetValue(CloseIconHeightProperty, value); }
		}
		public static readonly BindableProperty CloseIconHeightProperty = BindableProperty.Create(nameof(CloseIconHeight), typeof(double), typeof(CameraOptionsView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CloseIconHeight = (double) newValue;
		});

		/// <summary>
		/// Propriété CloseIcon_Source. Obtient ou définit la source de l'icône close.
		/// </summary>
		public ImageSource CloseIconSource {
			get { return (ImageSource)GetValue(CloseIconSourceProperty); }
			set { SetValue(CloseIconSourceProperty, value); }
		}
		public static readonly BindableProperty CloseIconSourceProperty = BindableProperty.Create(nameof(CloseIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CloseIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Obtient ou définit le nom d'accessibilité du bouton close.
		/// </summary>
		public string CloseAccessibleName {
			get { return (string)GetValue(CloseAccessibleNameProperty); }
			set { SetValue(CloseAccessibleNameProperty, value); }
		}
		public static readonly BindableProperty CloseAccessibleNameProperty = BindableProperty.Create(nameof(CloseAccessibleName), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CloseAccessibleName = (string) newValue;
		});

		/// <summary>
		/// Obtient ou définit la commande déclenchée sur l'appui du bouton close.
		/// </summary>
		public ICommand CloseCommand {
			get { return (ICommand)GetValue(CloseCommandProperty); }
			set { SetValue(CloseCommandProperty, value); }
		}
		/// <summary>
		/// Also in the property-changing slot, so the command reaches OptionsView before the value
		/// is stored here.
		/// </summary>
		public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(CameraScannerView), default(ICommand), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CloseCommand = (ICommand) newValue;
		});

		/// <summary>
		/// Propriété CaptureModeIcon_Width. Obtient ou définit la largeur de l'icone du mode de capture.
		/// </summary>
		public double CaptureModeIconWidth {
			get { return (double)GetValue(CaptureModeIconWidthProperty); }
			set { SetValue(CaptureModeIconWidthProperty, value); }
		}
		public static readonly BindableProperty CaptureModeIconWidthProperty = BindableProperty.Create(nameof(CaptureModeIconWidth), typeof(double), typeof(CameraScannerView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureModeIconWidth = (double) newValue;
		});

		/// <summary>
		/// Propriété CaptureModeIcon_Height. Obtient ou définit la hauteur de l'icone du mode de capture.
		/// </summary>
		public double CaptureModeIconHeight {
			get { return (double)GetValue(CaptureModeIconHeightProperty); }
			set { SetValue(CaptureModeIconHeightProperty, value); }
		}
		public static readonly BindableProperty CaptureModeIconHeightProperty = BindableProperty.Create(nameof(CaptureModeIconHeight), typeof(double), typeof(CameraScannerView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureModeIconHeight = (double) newValue;
		});

		/// <summary>
		/// Propriété CaptureModeText_Family. Obtient ou définit le type de police du texte du mode de capture.
		/// </summary>
		public string CaptureModeTextFontFamily {
			get { return (string)GetValue(CaptureModeTextFontFamilyProperty); }
			set { SetValue(CaptureModeTextFontFamilyProperty, value); }
		}
		public static readonly BindableProperty CaptureModeTextFontFamilyProperty = BindableProperty.Create(nameof(CaptureModeTextFontFamily), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureModeTextFontFamily = (string) newValue;
		});

		/// <summary>
		/// Propriété CaptureModeText_Attributes. Obtient ou définit les attributs du texte du mode de capture.
		/// </summary>
		public FontAttributes CaptureModeTextFontAttributes {
			get { return (FontAttributes)GetValue(CaptureModeTextFontAttributesProperty); }
			set { SetValue(CaptureModeTextFontAttributesProperty, value); }
		}
		public static readonly BindableProperty CaptureModeTextFontAttributesProperty = BindableProperty.Create(nameof(CaptureModeTextFontAttributes), typeof(FontAttributes), typeof(CameraScannerView), default(FontAttributes), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureModeTextFontAttributes = (FontAttributes) newValue;
		});

		/// <summary>
		/// Propriété CaptureModeText_Size. Obtient ou définit la taille du texte du mode de capture.
		/// </summary>
		public double CaptureModeTextFontSize {
			get { return (double)GetValue(CaptureModeTextFontSizeProperty); }
			set { SetValue(CaptureModeTextFontSizeProperty, value); }
		}
		public static readonly BindableProperty CaptureModeTextFontSizeProperty = BindableProperty.Create(nameof(CaptureModeTextFontSize), typeof(double), typeof(CameraScannerView), 12D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureModeTextFontSize = (double) newValue;
		});

		/// <summary>
		/// Propriété CaptureModeText_Color. Obtient ou définit la couleur du texte du mode de capture.
		/// </summary>
		public Color CaptureModeTextColor {
			get { return (Color)GetValue(CaptureModeTextColorProperty); }
			set { SetValue(CaptureModeTextColorProperty, value); }
		}
		public static readonly BindableProperty CaptureModeTextColorProperty = BindableProperty.Create(nameof(CaptureModeTextColor), typeof(Color), typeof(CameraScannerView), Color.White, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureModeTextColor = (Color) newValue;
		});

		/// <summary>
		/// Propriété CaptureAutoModeIcon_Source. Obtient ou définit la source de l'icone pour le mode capture autonome.
		/// </summary>
		public ImageSource CaptureAutoModeIconSource
		{
			get { return (ImageSource)GetValue(CaptureAutoModeIconSourceProperty); }
			set { SetValue(CaptureAutoModeIconSourceProperty, value); }
		}
		public static readonly BindableProperty CaptureAutoModeIconSourceProperty = BindableProperty.Create(nameof(CaptureAutoModeIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureAutoModeIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Propriété CaptureAutoModeText_Text. Obtient ou définit le texte pour le mode capture autonome.
		/// </summary>
		public string CaptureAutoModeText {
			get { return (string)GetValue(CaptureAutoModeTextProperty); }
			set { SetValue(CaptureAutoModeTextProperty, value); }
		}
		public static readonly BindableProperty CaptureAutoModeTextProperty = BindableProperty.Create(nameof(CaptureAutoModeText), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureAutoModeText = (string) newValue;
		});

		/// <summary>
		/// Propriété CaptureManualModeIcon_Source. Obtient ou définit la source de l'icone pour le mode capture manuel.
		/// </summary>
		public ImageSource CaptureManualModeIconSource
		{
			get { return (ImageSource)GetValue(CaptureManualModeIconSourceProperty); }
			set { SetValue(CaptureManualModeIconSourceProperty, value); }
		}
		public static readonly BindableProperty CaptureManualModeIconSourceProperty = BindableProperty.Create(nameof(CaptureManualModeIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureManualModeIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Propriété CaptureManualModeText_Text. Obtient ou définit le texte pour le mode capture manuel.
		/// </summary>
		public string CaptureManualModeText {
			get { return (string)GetValue(CaptureManualModeTextProperty); }
			set { SetValue(CaptureManualModeTextProperty, value); }
		}
		public static readonly BindableProperty CaptureManualModeTextProperty = BindableProperty.Create(nameof(CaptureManualModeText), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.CaptureManualModeText = (string) newValue;
		});

		/// <summary>
		/// Propriété FlashIcons_Width. Obtient ou définit la largeur de l'icone du flash.
		/// </summary>
		public double FlashIconsWidth {
			get { return (double)GetValue(FlashIconsWidthProperty); }
			set { SetValue(FlashIconsWidthProperty, value); }
		}
		public static readonly BindableProperty FlashIconsWidthProperty = BindableProperty.Create(nameof(FlashIconsWidth), typeof(double), typeof(CameraScannerView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashIconsWidth = (double) newValue;
		});

		/// <summary>
		/// Propriété FlashIcons_Height. Obtient ou définit la hauteur de l'icone du flash.
		/// </summary>
		public double FlashIconsHeight {
			get { return (double)GetValue(FlashIconsHeightProperty); }
			set { SetValue(FlashIconsHeightProperty, value); }
		}
		public static readonly BindableProperty FlashIconsHeightProperty = BindableProperty.Create(nameof(FlashIconsHeight), typeof(double), typeof(CameraScannerView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashIconsHeight = (double) newValue;
		});

		/// <summary>
		/// Propriété FlashOffIcon_Source. Obtient ou définit la source de l'icône flash "FlashOff".
		/// </summary>
		public ImageSource FlashOffIconSource {
			get { return (ImageSource)GetValue(FlashOffIconSourceProperty); }
			set { SetValue(FlashOffIconSourceProperty, value); }
		}
		public static readonly BindableProperty FlashOffIconSourceProperty = BindableProperty.Create(nameof(FlashOffIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashOffIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Obtient ou définit le nom d'accessibilité de l'icone du flash "FlashOff".
		/// </summary>
		public string FlashOffAccessibleName {
			get { return (string)GetValue(FlashOffAccessibleNameProperty); }
			set { SetValue(FlashOffAccessibleNameProperty, value); }
		}
		public static readonly BindableProperty FlashOffAccessibleNameProperty = BindableProperty.Create(nameof(FlashOffAccessibleName), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashOffAccessibleName = (string) newValue;
		});

		/// <summary>
		/// Propriété FlashAutoIcon_Source. Obtient ou définit la source de l'icône flash "FlashAutonomous".
		/// </summary>
		public ImageSource FlashAutoIconSource {
			get { return (ImageSource)GetValue(FlashAutoIconSourceProperty); }
			set { SetValue(FlashAutoIconSourceProperty, value); }
		}
		public static readonly BindableProperty FlashAutoIconSourceProperty = BindableProperty.Create(nameof(FlashAutoIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashAutoIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Obtient ou définit le nom d'accessibilité de l'icone du flash "FlashAutonomous".
		/// </summary>
		public string FlashAutoAccessibleName {
			get { return (string)GetValue(FlashAutoAccessibleNameProperty); }
			set { SetValue(FlashAutoAccessibleNameProperty, value); }
		}
		public static readonly BindableProperty FlashAutoAccessibleNameProperty = BindableProperty.Create(nameof(FlashAutoAccessibleName), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashAutoAccessibleName = (string) newValue;
		});

		/// <summary>
		/// Propriété FlashTorchIcon_Source. Obtient ou définit la source de l'icône flash "FlashTorch" (Flash <=> lampe).
		/// </summary>
		public ImageSource FlashTorchIconSource {
			get { return (ImageSource)GetValue(FlashTorchIconSourceProperty); }
			set { SetValue(FlashTorchIconSourceProperty, value); }
		}
		public static readonly BindableProperty FlashTorchIconSourceProperty = BindableProperty.Create(nameof(FlashTorchIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashTorchIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Obtient ou définit le nom d'accessibilité de l'icone du flash "FlashTorch".
		/// </summary>
		public string FlashTorchAccessibleName {
			get { return (string)GetValue(FlashTorchAccessibleNameProperty); }
			set { SetValue(FlashTorchAccessibleNameProperty, value); }
		}
		public static readonly BindableProperty FlashTorchAccessibleNameProperty = BindableProperty.Create(nameof(FlashTorchAccessibleName), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).OptionsView.FlashTorchAccessibleName = (string) newValue;
		});

		/// <summary>
		/// Obtient ou définit le mode d'affichage de la superposition.
		/// </summary>
		public CameraOverlayMode OverlayMode
		{
			get { return (CameraOverlayMode)GetValue(OverlayModeProperty); }
			set { SetValue(OverlayModeProperty, value); }
		}
		/// <summary>
		/// The host value is copied to the overlay, but UpdateCaptureState overwrites it on the
		/// next capture mode or capture state change.
		/// </summary>
		public static readonly BindableProperty OverlayModeProperty = BindableProperty.Create(nameof(OverlayMode), typeof(CameraOverlayMode), typeof(CameraScannerView), CameraOverlayMode.Disabled, BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
		{
			var cameraScanner = (CameraScannerView) bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayMode = (CameraOverlayMode) newValue;
		});

		/// <summary>
		/// Propriété OverlayText_Family. Type de police du texte de la superposition.
		/// </summary>
		public string OverlayTextFontFamily {
			get { return (string)GetValue(OverlayTextFontFamilyProperty); }
			set { SetValue(OverlayTextFontFamilyProperty, value); }
		}
		public static readonly BindableProperty OverlayTextFontFamilyProperty = BindableProperty.Create(nameof(OverlayTextFontFamily), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			var cameraScanner = (CameraScannerView)bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayTextFontFamily = (string) newValue;
		});

		/// <summary>
		/// Propriété OverlayText_Attributes. Obtient ou définit les attributs du texte de la superposition du viseur.
		/// </summary>
		public FontAttributes OverlayTextFontAttributes {
			get { return (FontAttributes)GetValue(OverlayTextFontAttributesProperty); }
			set { SetValue(OverlayTextFontAttributesProperty, value); }
		}
		public static readonly BindableProperty OverlayTextFontAttributesProperty = BindableProperty.Create(nameof(OverlayTextFontAttributes), typeof(FontAttributes), typeof(CameraScannerView), default(FontAttributes), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			var cameraScanner = (CameraScannerView) bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayTextFontAttributes = (FontAttributes) newValue;
		});

		/// <summary>
		/// Propriété OverlayText_Size. Obtient ou définit la taille du texte pour les boutons de la superposition.
		/// </summary>
		public double OverlayTextFontSize {
			get { return (double)GetValue(OverlayTextFontSizeProperty); }
			set { SetValue(OverlayTextFontSizeProperty, value); }
		}
		public static readonly BindableProperty OverlayTextFontSizeProperty = BindableProperty.Create(nameof(OverlayTextFontSize), typeof(double), typeof(CameraScannerView), 12D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			var cameraScanner = (CameraScannerView)bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayTextFontSize = (double)newValue;
		});

		/// <summary>
		/// Propriété OverlayText_TextColor. Obtient ou définit la couleur du texte de la superposition.
		/// </summary>
		public Color OverlayTextColor {
			get { return (Color)GetValue(OverlayTextColorProperty); }
			set { SetValue(OverlayTextColorProperty, value); }
		}
		public static readonly BindableProperty OverlayTextColorProperty = BindableProperty.Create(nameof(OverlayTextColor), typeof(Color), typeof(CameraScannerView), Color.White, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			var cameraScanner = (CameraScannerView) bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayTextColor = (Color) newValue;
		});

		/// <summary>
		/// Propriété OverlayCaptureText_Text. Obtient ou définit le texte a afficher dans la superposition de l'état de capture "Capture".
		/// </summary>
		public string OverlayCaptureText
		{
			get { return (string)GetValue(OverlayCaptureTextProperty); }
			set { SetValue(OverlayCaptureTextProperty, value); }
		}
		public static readonly BindableProperty OverlayCaptureTextProperty = BindableProperty.Create(nameof(OverlayCaptureText), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
		{
			var cameraScanner = (CameraScannerView)bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayCaptureText = (string)newValue;
		});

		/// <summary>
		/// Propriété OverlayResearchText_Text. Obtient ou définit le texte du mode de recherche.
		/// </summary>
		public string OverlayResearchText
		{
			get { return (string)GetValue(OverlayResearchTextProperty); }
			set { SetValue(OverlayResearchTextProperty, value); }
		}
		public static readonly BindableProperty OverlayResearchTextProperty = BindableProperty.Create(nameof(OverlayResearchText), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
		{
			var cameraScanner = (CameraScannerView)bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayResearchText = (string)newValue;
		});

		public string OverlayStabilizeText {
			get { return (string)GetValue(OverlayStabilizeTextProperty); }
			set { SetValue(OverlayStabilizeTextProperty, value); }
		}
		public static readonly BindableProperty OverlayStabilizeTextProperty = BindableProperty.Create(nameof(OverlayStabilizeText), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			var cameraScanner = (CameraScannerView)bindable;
			if (cameraScanner._overlayView != null)
				cameraScanner._overlayView.OverlayStabilizeText = (string)newValue;
		});

		/// <summary>
		///Propriété ManualButton_Command. Obtient ou définit la commande associée au bouton manuel.
		/// </summary>
		public ICommand ManualButtonCommand
		{
			get { return (ICommand)GetValue(ManualButtonCommandProperty); }
			set { SetValue(ManualButtonCommandProperty, value); }
		}
		/// <summary>
		/// Also in the property-changing slot, so the command reaches ManualButton before the value
		/// is stored here.
		/// </summary>
		public static readonly BindableProperty ManualButtonCommandProperty = BindableProperty.Create(nameof(ManualButtonCommand), typeof(ICommand), typeof(CameraScannerView), default(ICommand), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => {
			((CameraScannerView)bindable).ManualButton.ManualButtonCommand = (ICommand)newValue;
		});

		/// <summary>
		/// Propriété ManualButton_Text. Obtient ou définit le text de description du bouton manuel.
		/// </summary>
		public string ManualButtonAccessibilityName
		{
			get { return (string)GetValue(ManualButtonAccessibilityNameProperty); }
			set { SetValue(ManualButtonAccessibilityNameProperty, value); }
		}
		public static readonly BindableProperty ManualButtonAccessibilityNameProperty = BindableProperty.Create(nameof(ManualButtonAccessibilityName), typeof(string), typeof(CameraScannerView), default(string), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView)bindable).ManualButton.ManualButtonAccessibilityName = (string)newValue;
		});

		/// <summary>
		/// Propriété ManualButton_IconWidth. Obtient ou définit la largeur de l'icone pour le bouton manuel.
		/// </summary>
		public double ManualButtonIconWidth {
			get { return (double)GetValue(ManualButtonIconWidthProperty); }
			set { SetValue(ManualButtonIconWidthProperty, value); }
		}
		public static readonly BindableProperty ManualButtonIconWidthProperty = BindableProperty.Create(nameof(ManualButtonIconWidth), typeof(double), typeof(CameraScannerView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).ManualButton.ManualButtonIconWidth = (double) newValue;
		});

		/// <summary>
		/// Propriété ManualButton_IconHeight. Obtient ou définit la hauteur de l'icone pour le bouton manuel.
		/// </summary>
		public double ManualButtonIconHeight {
			get { return (double)GetValue(ManualButtonIconHeightProperty); }
			set { SetValue(ManualButtonIconHeightProperty, value); }
		}
		public static readonly BindableProperty ManualButtonIconHeightProperty = BindableProperty.Create(nameof(ManualButtonIconHeight), typeof(double), typeof(CameraScannerView), -1D, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).ManualButton.ManualButtonIconHeight = (double) newValue;
		});

		/// <summary>
		/// Propriété ManualButton_IconSource. Obtient ou définit la icone pour le bouton manuel.
		/// </summary>
		public ImageSource ManualButtonIconSource {
			get { return (ImageSource)GetValue(ManualButtonIconSourceProperty); }
			set { SetValue(ManualButtonIconSourceProperty, value); }
		}
		public static readonly BindableProperty ManualButtonIconSourceProperty = BindableProperty.Create(nameof(ManualButtonIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).ManualButton.ManualButtonIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Propriété ManualButton_PressedIconSource. Obtient ou définit la icone lors de l'appui pour le bouton manuel.
		/// </summary>
		public ImageSource ManualButtonPressedIconSource {
			get { return (ImageSource)GetValue(ManualButtonPressedIconSourceProperty); }
			set { SetValue(ManualButtonPressedIconSourceProperty, value); }
		}
		public static readonly BindableProperty ManualButtonPressedIconSourceProperty = BindableProperty.Create(nameof(ManualButtonPressedIconSource), typeof(ImageSource), typeof(CameraScannerView), default(ImageSource), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
			((CameraScannerView) bindable).ManualButton.ManualButtonPressedIconSource = (ImageSource) newValue;
		});

		/// <summary>
		/// Obtient une valeur indiquant si il existe une requête de prise de photo en cours.
		/// </summary>
		public bool IsPendingTakePicture => _liveView != null && _liveView.IsPendingTakePicture;

		/// <summary>
		/// Prend une photographie pour l'analyse (imageResearch, imageCapture et pejson).
		/// </summary>
		public Task<string> TakePicture() => _liveView?.TakePicture();

		/// <summary>
		/// Prend une photographie manuelle pour l'analyse (imageCapture).
		/// </summary>
		public void TakeManualPicture() => _liveView?.TakeManualPicture();

		/// <summary>
		/// Annule les requêtes de prises de photo en cours.
		/// </summary>
		public void CancelTakePicture() => _liveView?.CancelTakePicture();

		/// <summary>
		/// This copies the live view's flash mode to OptionsView so the flash button shows the
		/// current mode.
		/// </summary>
		private void UpdateFlash()
		{
			if (_liveView != null)
				OptionsView.FlashMode = _liveView.FlashMode;
		}

		/// <summary>
		/// This copies the live view's capture mode to OptionsView so the mode button shows Auto or
		/// Manual as the live view has it.
		/// </summary>
		private void UpdateCaptureMode()
		{
			if (_liveView != null)
				OptionsView.CaptureMode = _liveView.CaptureMode;
		}

		/// <summary>
		/// Both views must exist before the overlay mode is derived; otherwise nothing changes.
		/// </summary>
		private void UpdateCaptureState()
		{
			if (_liveView != null && _overlayView != null)
			{

				// Manual capture always disables the hints, whatever the capture state.
				if (_liveView.CaptureMode == CameraCaptureMode.Manual)
				{
					_overlayView.OverlayMode = CameraOverlayMode.Disabled;
				}
				else
				{
					// Searching, Stabilization and Capturing map to Search, Stabilize and Capture.
					// Any other state disables the overlay.
					switch (_liveView.CaptureState)
					{
						case CameraCaptureState.Searching:
							_overlayView.OverlayMode = CameraOverlayMode.Search;
							break;
						case CameraCaptureState.Capturing:
							_overlayView.OverlayMode = CameraOverlayMode.Capture;
							break;
						case CameraCaptureState.Stabilization:
							_overlayView.OverlayMode = CameraOverlayMode.Stabilize;
							break;
						default:
							_overlayView.OverlayMode = CameraOverlayMode.Disabled;
							break;
					}
				}
			}
		}

		/// <summary>
		/// The public events are raised on whatever thread the live view notifies from. Only the
		/// OptionsView and overlay updates go through MainThread.Invoke. The mode passed to an
		/// event is read back from _liveView, not taken from the event args.
		/// </summary>
		private void HandleOnLiveViewPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(CameraLiveView.FlashModeProperty.PropertyName))
			{
				// The event fires before the icon update is queued, so a subscriber may run before
				// OptionsView shows the new mode.
				FlashModeChanged(_liveView.FlashMode);
				MainThread.Invoke(UpdateFlash);
			}
			else if (e.PropertyName.Equals(CameraLiveView.CaptureModeProperty.PropertyName))
			{
				// A capture mode change also refreshes the overlay, because Manual disables the
				// hints regardless of the capture state.
				CaptureModeChanged(_liveView.CaptureMode);
				MainThread.Invoke(() => {
					UpdateCaptureMode();
					UpdateCaptureState();
				});
			}
			else if (e.PropertyName.Equals(CameraLiveView.CaptureStateProperty.PropertyName))
			{
				// A capture state change alone never touches OptionsView, only the overlay hint.
				MainThread.Invoke(UpdateCaptureState);
			}
		}

		/// <summary>
		/// Handlers are attached to the live view itself and held by _liveView. They must be
		/// removed through this same event.
		/// </summary>
		internal event EventHandler<CameraErrorEventArgs> CameraError
		{
			add => _liveView.CameraError += value;
			remove => _liveView.CameraError -= value;
		}

		/// <summary>
		/// Both events start with empty handlers so they can be raised without a null check, even
		/// when nothing subscribes.
		/// </summary>
		public event Action<CameraCaptureMode> CaptureModeChanged = e => { };
		public event Action<CameraFlashMode> FlashModeChanged = e => { };

		public void SetDeviceOrientation(DeviceOrientation deviceOrientation, bool animated) =>
			OptionsView.SetDeviceOrientation(deviceOrientation, animated);

		/// <summary>
		/// Dispose runs the same cleanup as Dispose(true), then tells the GC to skip finalization
		/// of this instance.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This only unsubscribes from the live view; both views stay attached until Stop. The
		/// _disposed flag makes repeated calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					_liveView.PropertyChanged -= HandleOnLiveViewPropertyChanged;
				}

				_disposed = true;
			}
		}
	}
}
