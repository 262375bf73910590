/*
 * Styles the native EditText from ZaltevanEntry properties: border and background, padding that
 * centres one text line vertically, alignment, colour, focusability, IME action, input type, and a
 * typeface that switches between the placeholder font and the text font. A clear icon sits in the
 * right compound-drawable slot. It is shown or hidden by ClearButtonMode, text and focus, and the
 * touch handler detects taps on it to empty the text and call ClearPressed. Element focus handlers
 * and control touch and text handlers are attached in OnElementChanged and removed when the
 * element changes or on Dispose. A nested accessibility delegate swaps the hint while an
 * accessibility-focus event is sent, so screen readers hear the text or the placeholder.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using InputMethods = Android.Views.InputMethods;
using NormeZo.Commons.Components.Enum;
using NormeZo.Commons.Droid.Extensions;
using NormeZo.Commons.Droid.Utils;
using NormeZo.Commons.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ATextView = Android.Widget.TextView;
using AEditText = Android.Widget.EditText;
using NormeZo.Utils.Droid;
using IImageSourceHandler = Xamarin.Forms.Platform.Android.IImageSourceHandler;
using Android.Runtime;
using A = Android;
using Android.Graphics;

namespace NormeZo.Commons.Droid.Components
{
    public partial class ZaltevanEntryRenderer : EntryRenderer, ATextView.IOnEditorActionListener
	{
		/// <summary>
		/// Both values are in dp and become pixels when applied: the right padding beside the clear
		/// icon, and the gap between the icon and the text.
		/// </summary>
		const int PADDING_RIGHT_DENSITY_PIXELS = 10;
		const int COMPOUND_DRAWABLE_PADDING_DENSITY_PIXELS = 10;

		/// <summary>
		/// Cached clear icon and its size in pixels; the touch handler uses the width to find the
		/// tap area. The icon stays null when the control has no right drawable and no
		/// ClearButtonSource loads.
		/// </summary>
		Drawable _clearIcon;
		int _clearIconWidth;
		int _clearIconHeight;
		ZaltevanEntryAccessibilityDelegate _entryDelegate;

		public ZaltevanEntryRenderer (Context context) : base (context)
		{
		}

		NormeZo.Commons.Components.ZaltevanEntry FormsElement
		{
			get { return (NormeZo.Commons.Components.ZaltevanEntry) Element; }
		}

		/// <summary>
		/// InitializeClearButton is awaited before the handlers are attached, so focus, touch and
		/// text handlers are hooked only after the icon load finishes.
		/// </summary>
		protected override async void OnElementChanged (ElementChangedEventArgs<Xamarin.Forms.Entry> e)
		{
			base.OnElementChanged(e);

			// Handlers are removed from the old element first, so a reused renderer stops reacting
			// to an element it no longer shows.
			if (e.OldElement != null) {
				e.OldElement.Focused -= HandleOnElementFocused;
				e.OldElement.Unfocused -= HandleOnElementUnfocused;

				if (Control != null) {
					Control.Touch -= HandleOnControlTouched;
					Control.TextChanged -= HandleOnControlTextChanged;
				}
			}

			if (Control != null && FormsElement != null) {
				_entryDelegate = new ZaltevanEntryAccessibilityDelegate (FormsElement);
				Control.SetAccessibilityDelegate (_entryDelegate);

				InitializeCursorDelegate ();

				// UpdateBackground also calls UpdatePaddingForClearButton. UpdateVerticalPadding
				// runs after both, keeps their left and right padding, and replaces only the top
				// and bottom.
				UpdateBackground ();
				UpdatePaddingForClearButton ();
				UpdateVerticalPadding ();
				UpdateAlignment ();
				UpdateTextColor ();
				UpdateIsFocusable ();
				UpdateReturnKeyType ();
				UpdateInputType ();
				UpdateTypeFace ();
				await InitializeClearButton ();

				Element.Focused += HandleOnElementFocused;
				Element.Unfocused += HandleOnElementUnfocused;
				Control.Touch += HandleOnControlTouched;
				Control.TextChanged += HandleOnControlTextChanged;

				Control.VerticalScrollBarEnabled = false;
				Control.HorizontalScrollBarEnabled = false;
			}
		}

        protected override async void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			// Text and font changes recompute the typeface, because an empty entry uses the
			// placeholder font. They also recompute the vertical padding, because that padding
			// depends on the control's line height.
			if (e.PropertyName == Xamarin.Forms.Entry.TextProperty.PropertyName ||
			    e.PropertyName == Xamarin.Forms.Entry.FontFamilyProperty.PropertyName ||
					e.PropertyName == Xamarin.Forms.Entry.FontAttributesProperty.PropertyName ||
				e.PropertyName == Xamarin.Forms.Entry.FontSizeProperty.PropertyName ||
                e.PropertyName == Xamarin.Forms.Entry.PlaceholderProperty.PropertyName ||
                e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.PlaceholderFontFamilyProperty.PropertyName ||
                e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.PlaceholderFontAttributesProperty.PropertyName)
			{
				UpdateTypeFace ();
				UpdateVerticalPadding ();
			}
			else if (e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.IsSuggestionEnabledProperty.PropertyName)
			{
				UpdateInputType ();
			}
			else if (e.PropertyName == Xamarin.Forms.Entry.TextColorProperty.PropertyName)
			{
				UpdateTextColor();
			}
			else if(e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.BorderColorProperty.PropertyName ||
                e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.BorderRadiusProperty.PropertyName ||
                e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.BorderWidthProperty.PropertyName)
			{
				UpdateBackground();
				UpdateVerticalPadding();
			}
			else if(e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.IsFocusableProperty.PropertyName)
			{
				UpdateIsFocusable();
			}
			else if(e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.ReturnKeyTypeProperty.PropertyName)
			{
				UpdateReturnKeyType();
			}
			else if (e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.ClearButtonSourceProperty.PropertyName)
			{
				// A new ClearButtonSource is loaded only when the right slot is empty; an icon
				// that is currently shown is reused.
				await InitializeClearButton ();
			}
			else if (e.PropertyName == VisualElement.HeightProperty.PropertyName)
			{
				UpdateVerticalPadding();
			}
            else if (e.PropertyName == NormeZo.Commons.Components.ZaltevanEntry.ClearButtonModeProperty.PropertyName)
			{
				UpdateClearIconVisibility ();
			}
		}

		/// <summary>
		/// Detaches each handler hooked in OnElementChanged and clears the delegate's element
		/// reference before the base disposes the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Element != null)
				{
					Element.Focused -= HandleOnElementFocused;
					Element.Unfocused -= HandleOnElementUnfocused;
				}

				if (Control != null)
				{
					Control.Touch -= HandleOnControlTouched;
					Control.TextChanged -= HandleOnControlTextChanged;
				}

				if (_entryDelegate != null)
				{
					_entryDelegate.RemoveFormsElement();
					_entryDelegate = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Hides the keyboard, drops focus and raises Completed; returning true reports the editor
		/// action as handled.
		/// </summary>
		public bool OnEditorAction(ATextView v, InputMethods.ImeAction actionId, A.Views.KeyEvent e)
		{
			InputMethods.InputMethodManager.FromContext (PlatformUtils.Context)
				.HideSoftInputFromWindow(PlatformUtils.Activity.Window.DecorView.WindowToken, InputMethods.HideSoftInputFlags.None);

			// run method to unfocus the window so the return key can be enabled for another entry
			ClearFocus ();

			Element.SendCompleted();

			return true;
		}

		/// <summary>
		/// The base background-colour update is sent through the border drawing, so the fill and
		/// the border are rendered together.
		/// </summary>
		protected override void UpdateBackgroundColor()
		{
			UpdateBackground ();
		}

		void UpdateBackground()
		{
			if (FormsElement != null && Control != null)
			{
				Control.UpdateBorder(
				        FormsElement.BorderWidth, 
				        FormsElement.BorderRadius, 
				        FormsElement.BorderColor.ToAndroid(),
				        Element.BackgroundColor.ToAndroid(),
				        Resources.DisplayMetrics.Density);

				UpdatePaddingForClearButton ();
			}
		}

		void UpdatePaddingForClearButton()
		{
			if (Control != null)
			{
				// Only the right padding changes, to 10 dp in pixels (e.g. 30 px at density 3);
				// the other sides keep their current values.
				Control.SetPadding (Control.PaddingLeft, Control.PaddingTop, 
				        (int)PlatformUtils.ConvertValueFromDensityToPixels(PADDING_RIGHT_DENSITY_PIXELS), 
				        Control.PaddingBottom);

				// so there is a nicer padding between image and text
				Control.CompoundDrawablePadding = (int)PlatformUtils.ConvertValueFromDensityToPixels (COMPOUND_DRAWABLE_PADDING_DENSITY_PIXELS);
			}
		}

		void UpdateVerticalPadding()
		{
			// A negative Height means the element has no layout yet, so the padding is left alone
			// until a later Height change triggers this again.
			if (Element.Height >= 0 && Control.LineHeight >= 0)
			{
				double controlHeight = PlatformUtils.ConvertValueFromDensityToPixels (Element.Height);
				double borderWidth = PlatformUtils.ConvertValueFromDensityToPixels (FormsElement.BorderWidth);

				// The height left after both borders and one text line is split between top and
				// bottom. E.g. 50 dp at density 2 is 100 px; minus 2 × 2 px of border and a 40 px
				// line this leaves 56, so each side gets 28 px. Math.Max keeps the padding at 0
				// when the line is taller than the box.
				var verticalPadding = (int) Math.Max (0, (controlHeight - 2 * borderWidth - Control.LineHeight) / 2);
				Control.SetPadding (Control.PaddingLeft, verticalPadding, Control.PaddingRight, verticalPadding);
			}
		}

		void UpdateAlignment()
		{
			// Vertical centring is always applied. Center maps to horizontal centre, End to right,
			// and any other value to left.
			Control.Gravity = GravityFlags.CenterVertical | ToHorizontalGravityFlags (base.Element.HorizontalTextAlignment);
		}

		void UpdateIsFocusable()
		{
			Control.Focusable = FormsElement.IsFocusable;
		}

		void UpdateReturnKeyType()
		{
			Control.ImeOptions = ConvertReturnKey(FormsElement.ReturnKeyType);
		}

		void UpdateTextColor()
		{
			Control.SetTextColor(Element.TextColor.ToAndroid());
		}

		void UpdateTypeFace()
		{
			Control.SetTextSize (Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);

			// An empty control shows its placeholder, so it gets the placeholder font. Because
			// Text changes rerun this method, the font switches when the first character is typed
			// or the last one is deleted.
			if (Control.Text.Length == 0)
			{
				Control.Typeface = FormsElement.PlaceholderFontFamily.GetFormsFont (Element.FontSize, FormsElement.PlaceholderFontAttributes).ToTypeface ();
			}
			else
			{
				Control.Typeface = Element.FontFamily.GetFormsFont (Element.FontSize, Element.FontAttributes).ToTypeface ();
			}
		}

		void UpdateInputType()
		{
			if (Element.IsPassword)
			{
				// set password type on already set keyboard type
				if ((Control.InputType & InputTypes.ClassText) == InputTypes.ClassText)
				{
					Control.InputType = Control.InputType | InputTypes.TextVariationPassword;
				}
				else if ((Control.InputType & InputTypes.ClassNumber) == InputTypes.ClassNumber)
				{
					Control.InputType = Control.InputType | InputTypes.NumberVariationPassword;
				}
			}
			else
			{
				if (!FormsElement.IsSuggestionEnabled)
				{
					// The flag is added to the current input type, so any keyboard class set
					// earlier is kept.
					Control.InputType = Control.InputType | InputTypes.TextFlagNoSuggestions;
				}
				else if (FormsElement.Keyboard == Keyboard.Numeric)
				{
					// we set ClassNumber as a default value in the EntryRenderer, that's why we
					// leave the default input type state
					Control.InputType = Control.InputType;
				}
			}
		}

		async Task InitializeClearButton()
		{
			// Index 2 of the compound drawables is the right-hand one; an icon already there is
			// reused instead of loading the source again.
			_clearIcon = Control.GetCompoundDrawables () [2];
			if (_clearIcon == null && FormsElement.ClearButtonSource != null)
			{
				using (Bitmap abitmap = await ImageSourceUtils.GetBitmapAsync(FormsElement.ClearButtonSource, Context))
				{
					_clearIcon = abitmap != null ? new BitmapDrawable(abitmap) : null;
				}
			}

			if (FormsElement != null && Control != null && _clearIcon != null)
			{
				// The intrinsic size is halved, then treated as dp and scaled to pixels, e.g. a 48
				// px wide image at density 2 gives 24 and then 48 px. Integer division drops the
				// half of an odd size.
				_clearIconWidth = (int) PlatformUtils.ConvertValueFromDensityToPixels (_clearIcon.IntrinsicWidth / 2);
				_clearIconHeight = (int) PlatformUtils.ConvertValueFromDensityToPixels (_clearIcon.IntrinsicHeight / 2);
				_clearIcon.SetBounds (0, 0, _clearIconWidth, _clearIconHeight);

				// Here visibility follows the element's focus state, while
				// UpdateClearIconVisibility reads the native control's focus.
				DefineClearIconVisibility (FormsElement.IsFocused);
			}
		}

		void UpdateClearIconVisibility() 
		{
			DefineClearIconVisibility (Control.IsFocused);
		}

		void DefineClearIconVisibility(bool isFocused)
		{
			if (FormsElement != null)
			{
				// Empty text hides the icon in every mode, so there is never a clear button with
				// nothing to clear.
				if (string.IsNullOrEmpty(Element.Text)) {
					SetClearIconVisible (false);
					return;
				}

				if (FormsElement.ClearButtonMode == ClearButtonMode.Never)
				{
					SetClearIconVisible (false);
				}
				else if (FormsElement.ClearButtonMode == ClearButtonMode.Always)
				{
					SetClearIconVisible (true);
				}
				else if (FormsElement.ClearButtonMode == ClearButtonMode.WhileEditing)
                {
					SetClearIconVisible (isFocused);
				}
				else if (FormsElement.ClearButtonMode == ClearButtonMode.UnlessEditing)
				{
					SetClearIconVisible (!isFocused);
				}
			}
		}

		protected void SetClearIconVisible(bool visible)
		{
			// The right slot is rewritten only when visibility actually changes, and the other
			// three slots are passed back unchanged.
			bool cleariconAlreadyVisible = Control.GetCompoundDrawables () [2] != null;
			if (visible != cleariconAlreadyVisible)
			{
				var img = visible ? _clearIcon : null;

				Control.SetCompoundDrawables (
					Control.GetCompoundDrawables () [0], 
					Control.GetCompoundDrawables () [1], 
					img, 
					Control.GetCompoundDrawables () [3]);
			}
		}

		void HandleOnElementFocused(object sender, FocusEventArgs args)
		{
			DefineClearIconVisibility(true);
		}

		void HandleOnElementUnfocused(object sender, FocusEventArgs args)
		{
			DefineClearIconVisibility(false);
		}

		void HandleOnControlTextChanged(object sender, Android.Text.TextChangedEventArgs args)
		{
			// Runs on each native text change, so typing the first character can show the icon and
			// deleting the last one hides it.
			UpdateClearIconVisibility();

			if (string.IsNullOrEmpty(args.Text.ToString()))
			{
				Control.SetHintTextColor(Element.PlaceholderColor.ToAndroid());
			}
		}

		void HandleOnControlTouched(object sender, Android.Views.View.TouchEventArgs args)
		{
			// Handle clear button click
			if (Control.GetCompoundDrawables () [2] != null)
			{
				// A touch counts as on the icon when its x lies beyond the right padding, the icon
				// width and the drawable gap. E.g. a 600 px control with 30 px padding, a 48 px
				// icon and a 30 px gap treats any x above 492 as an icon tap.
				bool isImageClick = args.Event.GetX () > Control.Width - Control.PaddingRight - _clearIconWidth - Control.CompoundDrawablePadding;
				if (isImageClick)
				{
					// Every event in the icon area is consumed, but only Up clears the text, so
					// one tap clears once rather than on each move.
					if (args.Event.Action == MotionEventActions.Up)
					{
						Control.Text = "";
						FormsElement.ClearPressed ();
					}

					return;
				}
				else 
				{
					// Touches outside the icon go to the EditText's own OnTouchEvent, so normal
					// cursor and focus handling still runs.
					Control.OnTouchEvent(args.Event);
				}
			}
			else
			{
				Control.OnTouchEvent(args.Event);
			}
		}

		/// <summary>
		/// Done maps to the Done action; Search and every other value map to Search.
		/// </summary>
		InputMethods.ImeAction ConvertReturnKey(NormeZo.Commons.Components.Enum.ReturnKeyType type)
        {
            switch (type)
            {
				case NormeZo.Commons.Components.Enum.ReturnKeyType.Done:
					return InputMethods.ImeAction.Done;
				case NormeZo.Commons.Components.Enum.ReturnKeyType.Search:
					return InputMethods.ImeAction.Search;
                default:
					return InputMethods.ImeAction.Search;
            }
        }

		private GravityFlags ToHorizontalGravityFlags (Xamarin.Forms.TextAlignment alignment)
		{
			if (alignment == Xamarin.Forms.TextAlignment.Center)
			{
				return GravityFlags.CenterHorizontal;
			}
			else if (alignment == Xamarin.Forms.TextAlignment.End)
			{
				return GravityFlags.Right;
			}

			return GravityFlags.Left;
		}

		public class ZaltevanEntryAccessibilityDelegate : AccessibilityDelegate 
        {
			NormeZo.Commons.Components.ZaltevanEntry _formsElement;

			public ZaltevanEntryAccessibilityDelegate(NormeZo.Commons.Components.ZaltevanEntry formsElement)
            {
				_formsElement = formsElement;
            }

			public override void OnInitializeAccessibilityEvent(A.Views.View host, AccessibilityEvent e)
			{
				base.OnInitializeAccessibilityEvent(host, e);
			}

			public override void SendAccessibilityEvent(A.Views.View host, Android.Views.Accessibility.EventTypes eventType)
			{
				// When the entry gets accessibility focus, include the Entry's text or placeholder in the
				// AccessibilityEvent so that screen readers will read it out; a password entry gives
				// only its placeholder, so the password is never read out.

				if (eventType != EventTypes.ViewAccessibilityFocused)
				{
					base.SendAccessibilityEvent(host, eventType);
					return;
				}

				string priorHint = null;
				if (host is AEditText hostEditText)
				{
					// Non-empty text is used unless the entry is a password entry. Otherwise the
					// hint is AccessiblePlaceholder, then Placeholder, then an empty string.
					var text = !string.IsNullOrEmpty(_formsElement?.Text) && !_formsElement.IsPassword ?
					        _formsElement.Text :
					        _formsElement.AccessiblePlaceholder ?? _formsElement.Placeholder ?? string.Empty;

					// The original hint is saved and restored after the base call, so the swap
					// lasts only while the event is built and sent.
					priorHint = hostEditText.Hint;
					hostEditText.Hint = text;
				}

				base.SendAccessibilityEvent(host, eventType);

				if (host is AEditText hostEditText2)
				{
					hostEditText2.Hint = priorHint;
				}
			}

			/// <summary>
			/// Called from the renderer's Dispose so the delegate stops holding the Forms element.
			/// </summary>
			internal void RemoveFormsElement()
			{
				_formsElement = null;
			}
		}
	}
}
