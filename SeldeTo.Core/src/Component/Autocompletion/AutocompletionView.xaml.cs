/*
 * Wraps a search bar and a content area in one layout and feeds the values set on its bindable
 * properties down into those two named children. Each property's changing callback copies the new
 * value into the search bar or the content container. The search bar's TextChanged and Completed
 * events are subscribed in OnAppearing and unsubscribed in OnDisappearing. While subscribed,
 * typing writes SearchText and raises SearchTextChanged, and completing the search also runs
 * SearchCompletedCommand. Callers should pair OnAppearing with OnDisappearing, since two
 * OnAppearing calls in a row subscribe each handler twice and every keystroke is then handled
 * twice.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Autocompletion
{
	public partial class AutocompletionView : StackLayout
	{
		public AutocompletionView ()
		{
			// Creates the XAML-named children SearchBar and ContentViewContainer, which every
			// changing callback below dereferences.
			InitializeComponent ();
		}

		/// <summary>
		/// The changing callbacks run only when a set changes the value, so a default such as this
		/// 0.0 is never pushed to the children. The children keep their own XAML values until a
		/// different value is set. The same width goes to both the search bar's content limit and
		/// the container's WidthRequest.
		/// </summary>
		public static readonly BindableProperty MaxContentWidthRequestProperty = BindableProperty.Create (
			propertyName: "MaxContentWidthRequest",
			returnType: typeof(double),
			declaringType: typeof(AutocompletionView),
			defaultValue: 0.0,
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).SearchBar.MaxContentWidthRequest = (double)newValue;
				(bindable as AutocompletionView).ContentViewContainer.WidthRequest = (double)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		public static readonly BindableProperty ContentPaddingProperty = BindableProperty.Create (
			propertyName: "ContentPadding",
			returnType: typeof(Thickness),
			declaringType: typeof(AutocompletionView), 
			defaultValue: new Thickness(),
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).ContentViewContainer.Padding = (Thickness)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		public static readonly BindableProperty SearchBarVisibleProperty = BindableProperty.Create (
			propertyName: "SearchBarVisible",
			returnType: typeof(bool),
			declaringType: typeof(AutocompletionView), 
			defaultValue: true,
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).SearchBar.IsVisible = (bool)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		/// <summary>
		/// The validator accepts null or a Style whose TargetType is exactly
		/// AutocompletionSearchBar. A style aimed at a base type fails validation, and SetValue
		/// rejects it.
		/// </summary>
		public static readonly BindableProperty SearchBarStyleProperty = BindableProperty.Create (
			propertyName: "SearchBarStyle",
			returnType: typeof(Style),
			declaringType: typeof(AutocompletionView), 
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay,
			validateValue: (bindable, value) => (value as Style) == null || (value as Style).TargetType == typeof(AutocompletionSearchBar),
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).SearchBar.Style = (Style)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		/// <summary>
		/// Two-way, so text typed into the search bar flows back to the binding source through
		/// HandleSearchTextChanged. Setting it from code writes FieldText into the search bar.
		/// </summary>
		public static readonly BindableProperty SearchTextProperty = BindableProperty.Create (
			propertyName: "SearchText",
			returnType: typeof(string),
			declaringType: typeof(AutocompletionView),
			defaultValue: string.Empty,
			defaultBindingMode: BindingMode.TwoWay,
            validateValue: null,
			propertyChanged: null,
            propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).SearchBar.FieldText = (string)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		public static readonly BindableProperty SearchPlaceHolderProperty = BindableProperty.Create (
			propertyName: "SearchPlaceHolder",
			returnType: typeof(string),
			declaringType: typeof(AutocompletionView),
			defaultValue: string.Empty,
			defaultBindingMode: BindingMode.TwoWay,
			validateValue: null,
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).SearchBar.FieldPlaceholder = (string)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		public static readonly BindableProperty IsSuggestionEnabledProperty = BindableProperty.Create (
			propertyName: "IsSuggestionEnabled",
			returnType: typeof(bool),
			declaringType: typeof(AutocompletionSearchBar), defaultValue: true,
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).SearchBar.IsSuggestionEnabled = (bool)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		/// <summary>
		/// Has no callback. It is read only in OnAppearing to decide whether to focus the search
		/// bar.
		/// </summary>
		public static readonly BindableProperty AutoShowKeyboardProperty = BindableProperty.Create (
			propertyName: "AutoShowKeyboard",
			returnType: typeof(bool),
			declaringType: typeof(AutocompletionSearchBar),
			defaultValue: true,
			defaultBindingMode: BindingMode.OneWay
		);

		public static readonly BindableProperty ContentViewProperty = BindableProperty.Create (
			propertyName: "ContentView",
			returnType: typeof(View),
			declaringType: typeof(AutocompletionView),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).ContentViewContainer.Content = (View)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		/// <summary>
		/// Has no callback. The view reads it at completion time in HandleSearchCompleted.
		/// </summary>
		public static readonly BindableProperty SearchCompletedCommandProperty = BindableProperty.Create (
			propertyName: "SearchCompletedCommand",
			returnType: typeof(ICommand),
			declaringType: typeof(AutocompletionView),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay
		);

		public static readonly BindableProperty BackCommandProperty = BindableProperty.Create (
			propertyName: "BackCommand",
			returnType: typeof(ICommand),
			declaringType: typeof(AutocompletionView),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: null,
			propertyChanging: (bindable, oldValue, newValue) => {
				(bindable as AutocompletionView).SearchBar.BackCommand = (ICommand)newValue;
			}, coerceValue: null, defaultValueCreator: null
		);

		/// <summary>
		/// Starts with an empty handler, so it can be raised without a null check even when nobody
		/// has subscribed.
		/// </summary>
		public event Action SearchTextChanged = () => {
		};

		public bool AutoShowKeyboard
		{
			get { return (bool)GetValue(AutoShowKeyboardProperty); }
			set { SetValue(AutoShowKeyboardProperty, value); }
		}

		public bool SearchBarVisible
		{
			get { return (bool)GetValue(SearchBarVisibleProperty); }
			set { SetValue(SearchBarVisibleProperty, value); }
		}

		public Style SearchBarStyle
		{
			get { return (Style)GetValue(SearchBarStyleProperty); }
			set { SetValue(SearchBarStyleProperty, value); }
		}

		public string SearchText
		{
			get { return (string)GetValue(SearchTextProperty); }
			set { SetValue(SearchTextProperty, value); }
		}

		public string SearchPlaceHolder
		{
			get { return (string)GetValue(SearchPlaceHolderProperty); }
			set { SetValue(SearchPlaceHolderProperty, value); }
		}

		/// <summary>
		/// Not bindable: reads and writes go straight to the search bar, so the value cannot be
		/// bound or styled.
		/// </summary>
		public int SearchFieldCursorPosition
		{
			get { return SearchBar.FieldCursorPosition; }
			set { SearchBar.FieldCursorPosition = value; }
		}

		public bool IsSuggestionEnabled
		{
			get { return (bool)GetValue(IsSuggestionEnabledProperty); }
			set { SetValue(IsSuggestionEnabledProperty, value); }
		}

		public View ContentView
		{
			get { return (View)GetValue(ContentViewProperty); }
			set { SetValue(ContentViewProperty, value); }
		}

		public double MaxContentWidthRequest
		{
			get { return (double)GetValue(MaxContentWidthRequestProperty); }
			set { SetValue(MaxContentWidthRequestProperty, value); }
		}

		public Thickness ContentPadding
		{
			get { return (Thickness)GetValue(ContentPaddingProperty); }
			set { SetValue(ContentPaddingProperty, value); }
		}

		public ICommand SearchCompletedCommand
		{
			get { return (ICommand)GetValue(SearchCompletedCommandProperty); }
			set { SetValue(SearchCompletedCommandProperty, value); }
		}

		public ICommand BackCommand
		{
			get { return (ICommand)GetValue(BackCommandProperty); }
			set { SetValue(BackCommandProperty, value); }
		}

		/// <summary>
		/// Focus is requested only when the search bar is visible and AutoShowKeyboard is true. The
		/// listeners are attached in either case.
		/// </summary>
		public void OnAppearing()
		{
			if (SearchBar.IsVisible && AutoShowKeyboard) {
				SearchBar.RequestFocus ();
			}
			AddListeners ();
		}

		/// <summary>
		/// Detaches the same two handlers that OnAppearing attached. Without this, the search bar
		/// keeps pushing text into this view after it has left the screen.
		/// </summary>
		public void OnDisappearing()
		{
			this.Unfocus ();
			RemoveListeners ();
		}

		public void RequestUnfocus()
		{
			SearchBar.RequestUnfocus ();
			this.Unfocus ();
		}

		protected virtual void AddListeners ()
		{
			SearchBar.TextChanged += HandleSearchTextChanged;
			SearchBar.Completed += HandleSearchCompleted;
		}

		protected virtual void RemoveListeners ()
		{
			SearchBar.TextChanged -= HandleSearchTextChanged;
			SearchBar.Completed -= HandleSearchCompleted;
		}

		/// <summary>
		/// Stores the new text first so that SearchText already holds it when SearchTextChanged
		/// subscribers read it. Storing it also runs SearchText's changing callback, which sets
		/// FieldText to the same text.
		/// </summary>
		void HandleSearchTextChanged (object sender, TextChangedEventArgs e)
		{
			SearchText = e.NewTextValue;
			SearchTextChanged ();
		}

		/// <summary>
		/// Raises SearchTextChanged before the command so listeners update first. The command runs
		/// with a null parameter, and only when it is set and CanExecute(null) returns true.
		/// </summary>
		void HandleSearchCompleted (object sender, EventArgs e)
		{
			SearchTextChanged ();
			if (SearchCompletedCommand != null && SearchCompletedCommand.CanExecute (null))
				SearchCompletedCommand.Execute (null);
		}
	}
}
