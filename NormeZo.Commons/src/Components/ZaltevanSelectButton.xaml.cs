/*
 * Builds a select-style field: an entry, a touch overlay laid over it and a right icon inside a
 * relative layout, where a tap runs a bound command. Text, placeholder and size properties reach
 * the entry through bindings whose source is the control itself. Styles, touch enabling, the
 * command and its parameter are pushed to the child views in property-changed callbacks. The
 * touch-down and touch-end commands swap the entry's colours for PressedTextColor and then restore
 * them. Each text change or clear re-evaluates the icon's visibility, which in turn sets the
 * overlay width and the entry's clear-button mode.
 */
using System;
using System.Windows.Input;
using NormeZo.Commons.Components.Enum;
using NormeZo.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.Commons.Components {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ZaltevanSelectButton : ZaltevanRelativeLayout {
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create (
				"Text",
				typeof (string),
				typeof (ZaltevanSelectButton),
				null,
				defaultBindingMode: BindingMode.TwoWay
			);

		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create (
				"Command",
				typeof(ICommand),
				typeof(ZaltevanSelectButton),
				null,
				BindingMode.TwoWay,
				propertyChanged: (bo, o, n) => ((ZaltevanSelectButton)bo).OnCommandChanged ()
			);
		/// <summary>
		/// Each change re-runs CommandCanExecuteChanged, which copies the new parameter to both
		/// touch targets; the constructor copied only the value it saw then.
		/// </summary>
		public static readonly BindableProperty CommandParameterProperty =
			BindableProperty.Create
				       ("CommandParameter", typeof(object), typeof(Button), default (object), BindingMode.TwoWay,
				       propertyChanged: (bindable, oldvalue, newvalue) => ((ZaltevanSelectButton)bindable).CommandCanExecuteChanged (bindable, EventArgs.Empty));

		public static readonly BindableProperty PressedTextColorProperty =
			BindableProperty.Create (
				"PressedTextColor",
				typeof(Color),
				typeof(ZaltevanSelectButton),
				Color.Default,
				defaultBindingMode: BindingMode.TwoWay
			);
			
		public static readonly BindableProperty PlaceholderProperty =
			BindableProperty.Create (
				"Placeholder",
				typeof (string),
				typeof (ZaltevanSelectButton),
				null,
				defaultBindingMode: BindingMode.TwoWay
			);
			
		/// <summary>
		/// Forwarded to both the overlay and the icon layout, so neither region reacts to touches
		/// while this is false.
		/// </summary>
		public static readonly BindableProperty IsTouchEnabledProperty =
			BindableProperty.Create (
				"IsTouchEnabled",
				typeof (bool),
				typeof (ZaltevanSelectButton),
				defaultValue: true,
				propertyChanged: (bindable, oldValue, newValue) =>
				{
					((ZaltevanSelectButton) bindable).TouchOverlay.IsTouchEnabled
								    = (bool)newValue;
					((ZaltevanSelectButton) bindable).RightIconLayout.IsTouchEnabled 
								    = (bool)newValue;
				},
				defaultBindingMode: BindingMode.TwoWay
			);

		public static readonly BindableProperty EntryStyleProperty =
			BindableProperty.Create (
				"EntryStyle",
				typeof (Style),
				typeof (ZaltevanSelectButton),
				null,
				propertyChanged: (bindable, oldValue, newValue) =>
					((ZaltevanSelectButton) bindable).EntryField.Style = (Style)newValue,
				defaultBindingMode: BindingMode.TwoWay
			);

		/// <summary>
		/// After applying the style, visibility is recomputed so the icon shown still follows
		/// RightIconVisibilityMode.
		/// </summary>
		public static readonly BindableProperty RightIconStyleProperty =
			BindableProperty.Create (
				"RightIconStyle",
				typeof (Style),
				typeof (ZaltevanSelectButton),
				null,
				propertyChanged: (bindable, oldValue, newValue) => 
				{
					((ZaltevanSelectButton) bindable).RightIcon.Style = (Style)newValue;
					((ZaltevanSelectButton) bindable).UpdateRightIconState ();
				},
				defaultBindingMode: BindingMode.TwoWay
			);

		/// <summary>
		/// With the default WHILE_EMPTY, the icon shows while Text is null or empty and hides once
		/// text is present.
		/// </summary>
		public static readonly BindableProperty RightIconVisibilityModeProperty =
			BindableProperty.Create (
				"RightIconVisibilityMode",
				typeof (RightIconVisibilityMode),
				typeof (ZaltevanSelectButton),
				defaultValue: RightIconVisibilityMode.WHILE_EMPTY,
				propertyChanged: (bindable, oldValue, newValue) =>
					((ZaltevanSelectButton) bindable).UpdateRightIconState (),
				defaultBindingMode: BindingMode.TwoWay
			);
		
		public string Text {
			get { return (string) GetValue (TextProperty);}
			set { SetValue (TextProperty, value); }
		}

		public Color PressedTextColor {
			get { return (Color)GetValue(PressedTextColorProperty); }
			set { SetValue(PressedTextColorProperty, value); }
		}
		
		public string Placeholder {
			get { return (string) GetValue (PlaceholderProperty); }
			set { SetValue (PlaceholderProperty, value); }
		}
			
		public bool IsTouchEnabled {
			get { return (bool) GetValue (IsTouchEnabledProperty); }
			set { SetValue (IsTouchEnabledProperty, value); }
		}

		public Style EntryStyle {
			get { return (Style)GetValue (EntryStyleProperty); }
			set { SetValue (EntryStyleProperty, value); }
		}

		public RightIconVisibilityMode RightIconVisibilityMode {
			get { return (RightIconVisibilityMode) GetValue (RightIconVisibilityModeProperty); }
			set { SetValue (RightIconVisibilityModeProperty, value); }
		}

		public Style RightIconStyle {
			get { return (Style)GetValue (RightIconStyleProperty); }
			set { SetValue (RightIconStyleProperty, value); }
		}

		public ICommand Command {
			get { return (ICommand)GetValue (CommandProperty); }
			set { SetValue (CommandProperty, value); }
		}

		public object CommandParameter {
			get { return GetValue (CommandParameterProperty); }
			set { SetValue (CommandParameterProperty, value); }
		}

		/// <summary>
		/// Constraints are added before the icon state is computed; their lambdas read visibility
		/// and widths when layout runs.
		/// </summary>
		public ZaltevanSelectButton ()
		{
			InitializeComponent ();
			
			UpdateEntryLayoutConstraint ();
			UpdateTouchOverlayConstraint ();
			UpdateRightIconState ();
			
			EntryField.Text = Text;
			// Bindings set next have no explicit source, so they resolve against this control
			// through the binding context.
			EntryField.BindingContext = this;
			
			InitBindingForwarding ();
			
			_normalTextColor = Color.Default;
			_placeholderTextColor = Color.Default;
			
			// Command and CommandParameter hold only their construction-time values here; later
			// assignments reach both touch targets through OnCommandChanged and the
			// CommandParameter callback.
			TouchOverlay.TouchDownCommand = FieldEntryTouchDownCommand;
			TouchOverlay.TouchUpCommandParameter = CommandParameter;
			TouchOverlay.TouchUpCommand = Command;
			TouchOverlay.TouchEndCommand = FieldEntryTouchEndCommand;
			
			RightIconLayout.TouchDownCommand = FieldEntryTouchDownCommand;
			RightIconLayout.TouchUpCommand = Command;
			RightIconLayout.TouchUpCommandParameter = CommandParameter;
			RightIconLayout.TouchEndCommand = FieldEntryTouchEndCommand;
			
			// Both handlers keep the icon, clear button and overlay width in step with the entry's
			// text.
			EntryField.TextChanged += HandleEntryFieldTextChanged;
			EntryField.Cleared += HandleEntryFieldCleared;
		}

		private void InitBindingForwarding ()
		{
			// Entry.Text binds two-way by default, so typing in the entry writes back to Text and
			// raises its change.
			EntryField.SetBinding (Entry.TextProperty, new Binding (nameof (Text)));
			EntryField.SetBinding (Entry.PlaceholderProperty, new Binding (nameof (Placeholder)));
			EntryField.SetBinding (HeightRequestProperty, new Binding (nameof (HeightRequest)));
			EntryField.SetBinding (MinimumHeightRequestProperty, new Binding (nameof (MinimumHeightRequest)));
			EntryField.SetBinding (WidthRequestProperty, new Binding (nameof (WidthRequest)));
			EntryField.SetBinding (MinimumWidthRequestProperty, new Binding (nameof (MinimumWidthRequest)));
			EntryField.SetBinding (HorizontalOptionsProperty, new Binding (nameof (HorizontalOptions)));
			EntryField.SetBinding (VerticalOptionsProperty, new Binding (nameof (VerticalOptions)));
		}

		#region EntryField TouchDown/TouchEnd behavior

		/// <summary>
		/// Colours saved on touch-down so touch-end can restore them; _hasPressedColors marks that
		/// a save happened.
		/// </summary>
		private Color _normalTextColor;
		private Color _placeholderTextColor;
		private bool _hasPressedColors;

		private ICommand _fieldEntryTouchDownCommand;

		/// <summary>
		/// Created lazily once, so the overlay and the icon layout share one instance.
		/// </summary>
		public ICommand FieldEntryTouchDownCommand => _fieldEntryTouchDownCommand ??
					  (_fieldEntryTouchDownCommand = new Command (() =>
					  {
						  // The colours are swapped only when PressedTextColor is set.
						  // _hasPressedColors stays false otherwise, so the touch-end command
						  // then restores nothing.
						  if (PressedTextColor != Color.Default)
						  {
							  _normalTextColor = EntryField.TextColor;
							  _placeholderTextColor = EntryField.PlaceholderColor;
							  _hasPressedColors = true;
							  
							  EntryField.TextColor = PressedTextColor;
							  EntryField.PlaceholderColor = PressedTextColor;
							  // The icon is dimmed only in this branch, alongside the colour swap.
							  RightIcon.Opacity = 0.5;
						  }
					  }));
		
		
		private ICommand _fieldEntryTouchEndCommand;

		public ICommand FieldEntryTouchEndCommand => _fieldEntryTouchEndCommand ??
                      (_fieldEntryTouchEndCommand = new Command (() =>
                      {
	                      // _hasPressedColors tells whether a pressed state was saved. It is
	                      // reset after restoring, so a second touch-end without a touch-down
	                      // leaves the colours alone.
	                      if (_hasPressedColors)
	                      {
		                      EntryField.TextColor = _normalTextColor;
		                      EntryField.PlaceholderColor = _placeholderTextColor;
		                      _hasPressedColors = false;
	                      }

	                      // Opacity is reset on every touch-end, whether or not colours were
	                      // swapped.
	                      RightIcon.Opacity = 1;
                      }));

		#endregion
		
		
		
		#region Event handler

		/// <summary>
		/// The overlay's width depends on the entry text and the icon's visibility, so both are
		/// refreshed together.
		/// </summary>
		private void HandleEntryFieldTextChanged (object sender, TextChangedEventArgs e)
		{
			UpdateTouchOverlayConstraint ();
			UpdateRightIconState ();
		}

		private void HandleEntryFieldCleared (object sender, EventArgs e)
		{
			// Setting Text to empty also empties the entry through the binding; with WHILE_EMPTY
			// the icon then reappears.
			Text = string.Empty;
			
			UpdateRightIconState ();
		}

		#endregion
		
		#region Internal handling

		/// <summary>
		/// Adds EntryField with only a width constraint; the position and height arguments are
		/// null.
		/// </summary>
		private void UpdateEntryLayoutConstraint ()
		{
			// Update entry field width
			Children.Add (EntryField, null, null, Constraint.RelativeToView (RightIconLayout, (parent, view) =>
			{
				// With the icon layout hidden, the entry spans the parent's full width.
				if (!view.IsVisible)
				{
					return parent.Width;
				}
				
				// Otherwise the entry leaves room for the icon layout, with 10 more on Android: a
				// 300-wide parent and 40-wide icon give 260, or 270 on Android.
				var padding = parent.Width - view.Width;
				if (Device.RuntimePlatform == Device.Android)
				{
					padding += 10;
				}
				
				return padding;
			}), null);
		}

		/// <summary>
		/// Makes touch-sensitive overlay align with entry text view.
		/// </summary>
		private void UpdateTouchOverlayConstraint ()
		{
			var touchOverlay = TouchOverlay;
			
			// We need to remove and re-add because Constrain with siblings prevent setting width to maximum layout
			Children.Remove (TouchOverlay);
			// Overlay width is the entry width minus the icon layout width when the icon is hidden
			// and the entry has text, otherwise the full entry width; for example, 300 and 40 give
			// 260. Its height always matches the entry.
			Children.Add (touchOverlay, null, null,
				Constraint.RelativeToView (EntryField, (parent, view) => 
				!RightIconLayout.IsVisible && !string.IsNullOrEmpty ((view as ZaltevanEntry)?.Text) ? 
					view.Width - RightIconLayout.Width : view.Width),
				Constraint.RelativeToView (EntryField, 
				(parent, view) => view.Height));
		}

		/// <summary>
		/// RightIcon and RightIconLayout always receive the same visibility, so the width
		/// constraints and touch handling follow what is drawn.
		/// </summary>
		private void UpdateRightIconState ()
		{
			switch (RightIconVisibilityMode)
            {
	            case RightIconVisibilityMode.ALWAYS:
		            RightIcon.IsVisible = true;
		            RightIconLayout.IsVisible = true;
		            break;
	            
	            // Shows the icon only once some text is present; null and empty count alike.
	            case RightIconVisibilityMode.UNLESS_EMPTY:
		            RightIcon.IsVisible = !string.IsNullOrEmpty(Text);
		            RightIconLayout.IsVisible = !string.IsNullOrEmpty(Text);
		            break;
	            
	            case RightIconVisibilityMode.WHILE_EMPTY:
					RightIcon.IsVisible = string.IsNullOrEmpty(Text);
					RightIconLayout.IsVisible = string.IsNullOrEmpty(Text);
		            break;

	            // Any mode not listed hides both the icon and its layout.
	            default:
		            RightIcon.IsVisible = false;
		            RightIconLayout.IsVisible = false;
		            break;
            }

			// The entry's clear button is on only while the icon is hidden.
			EntryField.ClearButtonMode = !RightIconLayout.IsVisible ? ClearButtonMode.WHILE_EDITING : ClearButtonMode.NEVER;
		}

		/// <summary>
		/// Runs through the CommandProperty callback; the immediate handler call pushes the current
		/// parameter without waiting for the command to raise an event.
		/// </summary>
		void OnCommandChanged ()
		{
			if (Command != null) {
				Command.CanExecuteChanged += CommandCanExecuteChanged;
				CommandCanExecuteChanged (this, EventArgs.Empty);
			}
			// Assigned even when Command is null, so both touch targets stop running the previous
			// command.
			TouchOverlay.TouchUpCommand = Command;
			RightIconLayout.TouchUpCommand = Command;
		}

		/// <summary>
		/// Used for both CanExecuteChanged and parameter changes; it only copies CommandParameter
		/// to both touch targets and never reads CanExecute.
		/// </summary>
		void CommandCanExecuteChanged (object sender, EventArgs eventArgs)
		{
			TouchOverlay.TouchUpCommandParameter = CommandParameter;
			RightIconLayout.TouchUpCommandParameter = CommandParameter;
		}
		
		#endregion
	}
}
