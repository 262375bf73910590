/*
 * Shows the items of Segments as a horizontal row of buttons and lets the user pick one. Setting
 * Segments rebuilds every button through HandleSegmentsChange and AddSegment, and each button's
 * CommandParameter is its position. A tap runs _clickedCommand into SetSelectedSegment, which sets
 * SelectedIndex and SelectedItem and raises the selection events. Changing either SelectedIndex or
 * SelectedItem updates the other and recolours the buttons. Colour and font properties push their
 * values onto every existing button. UpdateWidth shares the container's width among the buttons
 * and runs again whenever the size, the spacing or the segments change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using NormeZo.Commons.Converters.ItemConverters;

namespace NormeZo.Commons.Components
{
	public class ZaltevanSegmentedButton : ZaltevanFrame
	{
		/// <summary>
		/// Fixed at construction. When false, the SelectedIndex getter reports 0 instead of a
		/// negative stored value and MinimumIndex is 0, so the first segment counts as selected by
		/// default. When true, -1 means no segment is selected.
		/// </summary>
		public bool IsAllowedEmptyState
		{
			get;
			private set;
		}

		/// <summary>
		/// Holds one ZaltevanSegmentButton per segment, in list order, so a child's index equals
		/// its segment index and its CommandParameter. The colour, font and selection code casts
		/// every child to ZaltevanSegmentButton, so only that type may be added here.
		/// </summary>
		readonly StackLayout _contener;
		/// <summary>
		/// Shared by all segment buttons; the parameter each button passes is its own position,
		/// which SetSelectedSegment unboxes as an int.
		/// </summary>
		readonly Command _clickedCommand;

		public ZaltevanSegmentedButton () : this (false)
		{

		}

		public ZaltevanSegmentedButton (bool isAllowedEmptyState)
		{
			IsAllowedEmptyState = isAllowedEmptyState;

			// Spacing copies BorderWidth as it is at construction; OnPropertyChanged keeps it in
			// step afterwards.
			_contener = new StackLayout {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness (0),
				Spacing = BorderWidth
			};
			_contener.SizeChanged += HandleContenerSizeChanged;

			BorderWidth = BorderWidth;
			BorderColor = BorderColor;
			HorizontalOptions = LayoutOptions.FillAndExpand;
			VerticalOptions = LayoutOptions.Fill;
			BorderRadius = BorderRadius;
			Padding = new Thickness (0);
			_clickedCommand = new Command (SetSelectedSegment);
			Content = _contener;
			HasShadow = false;
		}

		protected override void OnPropertyChanged (string propertyName = null)
		{
			base.OnPropertyChanged (propertyName);

			// Spacing is the unit UpdateWidth measures in, so the button widths are recomputed
			// whenever it changes.
			if (propertyName.Equals (BorderWidthProperty.PropertyName)) {
				_contener.Spacing = BorderWidth;
				UpdateWidth ();
			}
		}

		void HandleContenerSizeChanged (object sender, EventArgs e)
		{
			UpdateWidth ();
		}

		/// <summary>
		/// Measures the container in whole multiples of Spacing and splits that count equally among
		/// the children. Example: Width 301, Spacing 2, three children gives noOfLines (int)150.5 =
		/// 150, eqLineWidth 50.0, so each child gets WidthRequest 100. It is skipped when Spacing
		/// is 0 (avoiding a division by zero) or when there are no children.
		/// </summary>
		void UpdateWidth ()
		{
			if (_contener.Spacing > 0 && _contener.Children.Count > 0) {
				int noOfLines = (int)(_contener.Width / _contener.Spacing);
				double eqLineWidth = noOfLines / ((double)_contener.Children.Count);

				foreach (View c in _contener.Children) {
					c.WidthRequest = eqLineWidth * _contener.Spacing;
				}
			}
		}

		/// <summary>
		/// All four background colour properties share one callback that recolours every button
		/// against the current SelectedIndex. The public setter skips SetValue for an unchanged
		/// value, but a binding calls SetValue directly.
		/// </summary>
		public static readonly BindableProperty SelectedBackgroundColorProperty =
			BindableProperty.Create (
				propertyName: "SelectedBackgroundColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleBackgroundColorChange ();
				});
		public Color SelectedBackgroundColor {
			get { return (Color)GetValue (SelectedBackgroundColorProperty); }
			set {
				if (SelectedBackgroundColor != value)
					SetValue (SelectedBackgroundColorProperty, value);
			}
		}

		public static readonly BindableProperty SelectedPressedBackgroundColorProperty =
			BindableProperty.Create (
				propertyName: "SelectedPressedBackgroundColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleBackgroundColorChange ();
				});
		public Color SelectedPressedBackgroundColor {
			get { return (Color)GetValue (SelectedPressedBackgroundColorProperty); }
			set {
				if (SelectedPressedBackgroundColor != value)
					SetValue (SelectedPressedBackgroundColorProperty, value);
			}
		}

		public static readonly BindableProperty UnselectedBackgroundColorProperty =
			BindableProperty.Create (
				propertyName: "UnselectedBackgroundColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleBackgroundColorChange ();
				});
		public Color UnselectedBackgroundColor {
			get { return (Color)GetValue (UnselectedBackgroundColorProperty); }
			set {
				if (UnselectedBackgroundColor != value)
					SetValue (UnselectedBackgroundColorProperty, value);
			}
		}

		public static readonly BindableProperty UnselectedPressedBackgroundColorProperty =
			BindableProperty.Create (
				propertyName: "UnselectedPressedBackgroundColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleBackgroundColorChange ();
				});
		public Color UnselectedPressedBackgroundColor {
			get { return (Color)GetValue (UnselectedPressedBackgroundColorProperty); }
			set {
				if (UnselectedPressedBackgroundColor != value)
					SetValue (UnselectedPressedBackgroundColorProperty, value);
			}
		}

		/// <summary>
		/// The four text colour properties work like the background ones but go through
		/// HandleTextColorChange.
		/// </summary>
		public static readonly BindableProperty SelectedTextColorProperty =
			BindableProperty.Create (
				propertyName: "SelectedTextColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleTextColorChange ();
				});
		public Color SelectedTextColor {
			get { return (Color)GetValue (SelectedTextColorProperty); }
			set {
				if (SelectedTextColor != value)
					SetValue (SelectedTextColorProperty, value);
			}
		}

		public static readonly BindableProperty SelectedPressedTextColorProperty =
			BindableProperty.Create (
				propertyName: "SelectedPressedTextColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleTextColorChange ();
				});
		public Color SelectedPressedTextColor {
			get { return (Color)GetValue (SelectedPressedTextColorProperty); }
			set {
				if (SelectedPressedTextColor != value)
					SetValue (SelectedPressedTextColorProperty, value);
			}
		}

		public static readonly BindableProperty UnselectedTextColorProperty =
			BindableProperty.Create (
				propertyName: "UnselectedTextColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleTextColorChange ();
				});
		public Color UnselectedTextColor {
			get { return (Color)GetValue (UnselectedTextColorProperty); }
			set {
				if (UnselectedTextColor != value)
					SetValue (UnselectedTextColorProperty, value);
			}
		}

		public static readonly BindableProperty UnselectedPressedTextColorProperty =
			BindableProperty.Create (
				propertyName: "UnselectedPressedTextColor",
				returnType: typeof (Color),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleTextColorChange ();
				});
		public Color UnselectedPressedTextColor {
			get { return (Color)GetValue (UnselectedPressedTextColorProperty); }
			set {
				if (UnselectedPressedTextColor != value)
					SetValue (UnselectedPressedTextColorProperty, value);
			}
		}

		/// <summary>
		/// Defaults to 0. It is given to each new button in AddSegment and to every existing button
		/// when it changes.
		/// </summary>
		public static readonly BindableProperty TextFontSizeProperty =
			BindableProperty.Create (
				propertyName: "TextFontSize",
				returnType: typeof (double),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				defaultValue: 0d,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleTextFontSizeChange ();
				});
		public double TextFontSize {
			get { return (double)GetValue (TextFontSizeProperty); }
			set {
				if (TextFontSize != value)
					SetValue (TextFontSizeProperty, value);
			}
		}

		/// <summary>
		/// Defaults to null. Like TextFontSize, it is applied to new buttons and pushed to existing
		/// ones when it changes.
		/// </summary>
		public static readonly BindableProperty TextFontFamilyProperty =
			BindableProperty.Create (
				propertyName: "TextFontFamily",
				returnType: typeof (string),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				defaultValue: null,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleTextFontFamilyChange ();
				});
		public string TextFontFamily {
			get { return (string)GetValue (TextFontFamilyProperty); }
			set {
				if (TextFontFamily != value)
					SetValue (TextFontFamilyProperty, value);
			}
		}

		/// <summary>
		/// Stored default is -1 and the binding is two-way. The getter may still report 0 for it
		/// when empty state is not allowed.
		/// </summary>
		public static readonly BindableProperty SelectedIndexProperty =
			BindableProperty.Create (
				propertyName: "SelectedIndex",
				returnType: typeof (int),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultValue: -1,
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					if (oldValue != newValue) {
						var segmentedButton = (ZaltevanSegmentedButton)bindable;

						// When the new value arrived through SetValue, such as from a binding, the
						// getter usually already returns it and this assignment does nothing. The
						// three calls below then sync SelectedItem and recolour every button.
						segmentedButton.SelectedIndex = (int)newValue;
						segmentedButton.HandleSelectedIndexChange ();
						segmentedButton.HandleBackgroundColorChange ();
						segmentedButton.HandleTextColorChange ();
					}
				});
		public int SelectedIndex {
			get {
				int selectedIndex = (int)GetValue (SelectedIndexProperty);

				// Example: with IsAllowedEmptyState false and the default -1 stored, callers read
				// 0.
				if (!IsAllowedEmptyState && selectedIndex < 0) {
					selectedIndex = 0;
				}

				return selectedIndex;
			}
			set {
				// The order matters: the button at the current (possibly clamped) index is
				// unmarked first, then the value is stored, then the new button is marked.
				// SetSelectedState ignores indices outside the children, so -1 or a too-large
				// value only unmarks.
				if (SelectedIndex != value) {
					SetSelectedState (SelectedIndex, false);
					SetValue (SelectedIndexProperty, value);
					SetSelectedState (value, true);
				}
			}
		}

		/// <summary>
		/// No default value is given, so it starts as null. It is kept in step with SelectedIndex
		/// through HandleSelectedIndexChange and HandleSelectedItemChange.
		/// </summary>
		public static readonly BindableProperty SelectedItemProperty =
			BindableProperty.Create (
				propertyName: "SelectedItem",
				returnType: typeof (object),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					if (oldValue != newValue) {
						var segmentedButton = (ZaltevanSegmentedButton)bindable;

						// Mirrors the SelectedIndex callback: the setter usually finds the value
						// already stored, and the calls below derive SelectedIndex and recolour.
						segmentedButton.SelectedItem = newValue;
						segmentedButton.HandleSelectedItemChange ();
						segmentedButton.HandleBackgroundColorChange ();
						segmentedButton.HandleTextColorChange ();
					}
				});
		public object SelectedItem {
			get { return GetValue (SelectedItemProperty); }
			set {
				if (SelectedItem != value) {
					SetSelectedState (SelectedIndex, false);
					SetValue (SelectedItemProperty, value);

					if (Segments != null) {
						// IndexOf gives -1 for an item that is not in the list, and then no button
						// is marked. HandleSelectedItemChange then moves SelectedIndex to
						// MinimumIndex.
						var segmentIndex = Segments.IndexOf (value);

						SetSelectedState (segmentIndex, true);

						HandleSelectedItemChange ();
						HandleBackgroundColorChange ();
						HandleTextColorChange ();
					}
				}
			}
		}

		/// <summary>
		/// Only assigning a different list runs this callback; changes made inside the same IList
		/// instance do not rebuild the buttons. The buttons are rebuilt before their widths are
		/// recomputed.
		/// </summary>
		public static readonly BindableProperty SegmentsProperty =
			BindableProperty.Create (
				propertyName: "Segments",
				returnType: typeof (IList),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.HandleSegmentsChange ();
					segmentedButton.UpdateWidth ();
				});
		public IList Segments {
			get { return (IList)GetValue (SegmentsProperty); }
			set {
				if (Segments != value)
					SetValue (SegmentsProperty, value);
			}
		}

		/// <summary>
		/// Only read when HandleSegmentsChange builds the labels, so changing it does not relabel
		/// existing buttons until Segments is set again.
		/// </summary>
		public static readonly BindableProperty ItemConverterProperty =
			BindableProperty.Create (
				propertyName: "ItemConverter",
				returnType: typeof (IObjectToStringConverter),
				declaringType: typeof (ZaltevanSegmentedButton),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanging: (bindable, oldValue, newValue) => {
					var segmentedButton = (ZaltevanSegmentedButton)bindable;
					segmentedButton.ItemConverter = (IObjectToStringConverter)newValue;
				});
		public IObjectToStringConverter ItemConverter {
			get { return (IObjectToStringConverter)GetValue (ItemConverterProperty); }
			set {
				if (ItemConverter != value)
					SetValue (ItemConverterProperty, value);
			}
		}

		/// <summary>
		/// The lowest value SelectedIndex may settle on: 0 when empty state is not allowed,
		/// otherwise -1.
		/// </summary>
		int MinimumIndex
		{
			get {
				if (!IsAllowedEmptyState) {
					return 0;
				}

				return -1;
			}
		}

		void AddSegment (string segmentText)
		{
			// CommandParameter is the child count before the Add, which is this button's index, so
			// a tap reports its position.
			var button = new ZaltevanSegmentButton {
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Text = segmentText,
				Command = _clickedCommand,
				FontSize = TextFontSize,
				FontFamily = TextFontFamily,
				CommandParameter = _contener.Children.Count,
				Padding = new Thickness (0, 0, 0, 0),
				BorderWidth = 0,
				BorderRadius = 0
			};

			_contener.Children.Add (button);

			// Marks the new button selected only if its index equals SelectedIndex. With the
			// clamped getter, the first button is marked when empty state is not allowed and
			// nothing has been selected.
			SetSelectedState (_contener.Children.Count - 1, _contener.Children.Count - 1 == SelectedIndex);
		}

		/// <summary>
		/// Does nothing for a null button; otherwise it picks the selected or unselected pair of
		/// normal and pressed background colours.
		/// </summary>
		void SetButtonBackgroundColor (ZaltevanSegmentButton button, bool isSelected)
		{
			if (button == null) {
				return;
			}

			button.BackgroundColor = isSelected ? SelectedBackgroundColor : UnselectedBackgroundColor;
			button.PressedBackgroundColor = isSelected ? SelectedPressedBackgroundColor : UnselectedPressedBackgroundColor;
		}

		void SetButtonTextColor (ZaltevanSegmentButton button, bool isSelected)
		{
			if (button == null) {
				return;
			}

			button.NormalTextColor = isSelected ? SelectedTextColor : UnselectedTextColor;
			button.PressedTextColor = isSelected ? SelectedPressedTextColor : UnselectedPressedTextColor;
		}

		/// <summary>
		/// Reached from a button tap and from HandleSegmentsChange. Example: a tap on the third of
		/// three segments sets SelectedIndex 2 and SelectedItem Segments[2]. If Segments is null or
		/// shorter than the index, SelectedItem is left as it was.
		/// </summary>
		void SetSelectedSegment (object position)
		{
			var oldIndex = SelectedIndex;
			var oldItem = SelectedItem;
			var newIndex = (int)position;

			SelectedIndex = newIndex;

			if (Segments != null && Segments.Count > SelectedIndex) {
				SelectedItem = SelectedIndex >= 0 ? Segments[SelectedIndex] : null;
			}

			// The old values were captured before both properties were set, so each event fires at
			// most once per call, only for a real change, and after both properties hold their new
			// values.
			if (oldIndex != SelectedIndex) {
				OnSelectedIndexChanged?.Invoke (SelectedIndex);
			}

			if (oldItem != SelectedItem) {
				OnSelectedItemChanged?.Invoke (SelectedItem);
			}
		}

		public delegate void IndexSelectionChanged (int selectedIndex);

		public delegate void ItemSelectionChanged (object selectedItem);

		/// <summary>
		/// Raised only from SetSelectedSegment, that is on taps and on Segments rebuilds, not when
		/// SelectedIndex or SelectedItem is set from code or a binding.
		/// </summary>
		public event IndexSelectionChanged OnSelectedIndexChanged;

		public event ItemSelectionChanged OnSelectedItemChanged;

		/// <summary>
		/// The single place that sets a button's Selected flag together with both of its colour
		/// pairs; indices outside the children are ignored.
		/// </summary>
		void SetSelectedState (int index, bool isSelected)
		{
			if (index < 0 || index >= _contener.Children.Count) {
				return;
			}

			var button = (ZaltevanSegmentButton)_contener.Children [index];

			SetButtonBackgroundColor (button, isSelected);
			SetButtonTextColor (button, isSelected);
			button.Selected = isSelected;
		}

		/// <summary>
		/// Recolours every button against the current SelectedIndex but leaves the Selected flags
		/// alone.
		/// </summary>
		void HandleBackgroundColorChange ()
		{
			for (int i = 0; i < _contener.Children.Count; i++) {
				var button = (ZaltevanSegmentButton)_contener.Children [i];
				SetButtonBackgroundColor (button, i == SelectedIndex);
			}
		}

		void HandleTextColorChange ()
		{
			for (int i = 0; i < _contener.Children.Count; i++) {
				var button = (ZaltevanSegmentButton)_contener.Children [i];
				SetButtonTextColor (button, i == SelectedIndex);
			}
		}

		void HandleTextFontSizeChange ()
		{
			for (int i = 0; i < _contener.Children.Count; i++) {
				var button = (ZaltevanSegmentButton)_contener.Children [i];
				button.FontSize = TextFontSize;
			}
		}

		void HandleTextFontFamilyChange ()
		{
			for (int i = 0; i < _contener.Children.Count; i++) {
				var button = (ZaltevanSegmentButton)_contener.Children [i];
				button.FontFamily = TextFontFamily;
			}
		}

		/// <summary>
		/// A negative index maps to a null item. An index at or beyond Segments.Count leaves
		/// SelectedItem unchanged.
		/// </summary>
		void HandleSelectedIndexChange ()
		{
			if (Segments == null) {
				return;
			}

			if (SelectedIndex < Segments.Count) {
				SelectedItem = SelectedIndex >= 0 ? Segments[SelectedIndex] : null;
			}
		}

		/// <summary>
		/// Example: with IsAllowedEmptyState false, an item not found in Segments gives Max(0, -1)
		/// = 0, so the first segment becomes selected. With it true, the index becomes -1.
		/// </summary>
		void HandleSelectedItemChange ()
		{
			if (Segments == null) {
				return;
			}

			var minIndex = MinimumIndex;

			if (SelectedItem != null) {
				SelectedIndex = Math.Max (minIndex, Segments.IndexOf (SelectedItem));
			} else {
				SelectedIndex = minIndex;
			}
		}

		void HandleSegmentsChange ()
		{
			// Old buttons are removed first so that AddSegment's child count restarts at 0 and the
			// indices match the new list.
			_contener.Children.Clear ();

			var minIndex = MinimumIndex;
			if (Segments != null) {
				if (ItemConverter != null) {
					foreach (var s in Segments) {
						var segmentText = ItemConverter.Convert (s);
						AddSegment (segmentText);
					}
				} else {
					foreach (var s in Segments) {
						// Without a converter, each item's ToString() becomes the label.
						var segmentText = s.ToString ();
						AddSegment (segmentText);
					}
				}

				// Keeps the previous index, limited above by the new count and below by
				// MinimumIndex. A non-null SelectedItem takes precedence and is looked up in the
				// new list, falling back to MinimumIndex if it is absent.
				var newIndex = Math.Max (Math.Min (SelectedIndex, Segments.Count), minIndex);

				if (SelectedItem != null) {
					newIndex = Math.Max (Segments.IndexOf (SelectedItem), minIndex);
				}

				SetSelectedSegment (newIndex);
			} else {
				// With no list, the selection resets to MinimumIndex and null, and no buttons
				// remain.
				SelectedIndex = minIndex;
				SelectedItem = null;
			}
		}

	}

	/// <summary>
	/// A button that carries a Selected flag. Its colours are assigned by the owning
	/// ZaltevanSegmentedButton.
	/// </summary>
	class ZaltevanSegmentButton : ZaltevanNativeButton
	{
		public static readonly BindableProperty SelectedProperty =
			BindableProperty.Create (
				propertyName: "Selected",
				returnType: typeof (bool),
				declaringType: typeof (ZaltevanSegmentButton),
				defaultBindingMode: BindingMode.OneWay,
				defaultValue: false);
		
		/// <summary>
		/// Written only by SetSelectedState in the owning control.
		/// </summary>
		public bool Selected {
			get { return (bool)GetValue (SelectedProperty); }
			set { SetValue (SelectedProperty, value); }
		}
	}
}
