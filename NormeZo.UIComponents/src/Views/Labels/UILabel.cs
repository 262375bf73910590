using NormeZo.UIComponents.Utils;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Labels
{
	public class UILabel : UIBaseLabel
	{
		#region Bindable Properties 

		/// <summary>
		/// Adds bindable settings for automatic font resizing, a minimum font size, a line limit
		/// and accessibility exposure. All are one-way, and nothing in this class acts on them; it
		/// only stores values for whatever reads the label. The defaults leave resizing off, set no
		/// line limit (0) and keep the label in the accessibility tree with an empty name.
		/// </summary>
		public static readonly BindableProperty AutoResizeFontProperty = BindableProperty.Create (
			propertyName: nameof (AutoResizeFont),
			returnType: typeof (bool),
			declaringType: typeof (UILabel),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay
		);


		/// <summary>
		/// The default must be 0f rather than 0, because BindableProperty.Create rejects a default
		/// that does not match returnType. The float cast in the getter also needs a boxed float.
		/// </summary>
		public static readonly BindableProperty MinimumFontSizeProperty = BindableProperty.Create (
			propertyName: nameof (MinimumFontSize),
			returnType: typeof (float),
			declaringType: typeof (UILabel),
			defaultValue: 0f,
			defaultBindingMode: BindingMode.OneWay
		);

		public static readonly BindableProperty MaxLinesProperty = BindableProperty.Create (
			propertyName: nameof (MaxLines),
			returnType: typeof (int),
			declaringType: typeof (UILabel),
			defaultValue: 0,
			defaultBindingMode: BindingMode.OneWay
		);

		public static readonly BindableProperty AccessibilityNameProperty = BindableProperty.Create (
			propertyName: nameof (AccessibilityName),
			returnType: typeof (string),
			declaringType: typeof (UILabel),
			defaultValue: string.Empty,
			defaultBindingMode: BindingMode.OneWay
		);

		public static readonly BindableProperty IsInAccessibleTreeProperty = BindableProperty.Create (
			propertyName: nameof (IsInAccessibleTree),
			returnType: typeof (bool),
			declaringType: typeof (UILabel),
			defaultValue: true,
			defaultBindingMode: BindingMode.OneWay
		);

		/// <summary>
		/// Defaults to true, so a label stays exposed to accessibility unless it is turned off.
		/// </summary>
		public bool IsInAccessibleTree {
			get { return (bool)GetValue (IsInAccessibleTreeProperty); }
			set { SetValue (IsInAccessibleTreeProperty, value); }
		}


		public string AccessibilityName {
			get { return (string)GetValue (AccessibilityNameProperty); }
			set { SetValue (AccessibilityNameProperty, value); }
		}

		public bool AutoResizeFont {
			get { return (bool)GetValue (AutoResizeFontProperty); }
			set { SetValue (AutoResizeFontProperty, value); }
		}

		public float MinimumFontSize {
			get { return (float)GetValue (MinimumFontSizeProperty); }
			set { SetValue (MinimumFontSizeProperty, value); }
		}

		public int MaxLines {
			get { return (int)GetValue (MaxLinesProperty); }
			set { SetValue (MaxLinesProperty, value); }
		}

		#endregion


		#region Constructors 

		public UILabel () : base ()
		{
		}

		#endregion
	}
}
