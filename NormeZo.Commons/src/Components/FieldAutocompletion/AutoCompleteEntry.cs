/*
 * Wraps a text entry with a suggestion list and places that list just under the entry, inside the
 * nearest AbsoluteLayout ancestor or a given container. While the entry is focused, each text
 * change goes to a single-task suggestion provider. Result sets come back through
 * UpdateSuggestions, which fills the list's data and shows it on the main thread. Picking a cell
 * sets SelectedSuggestion and Text, raises SuggestionSelected and SearchTextChanged, and drops
 * focus. The host must call OnAppearing to attach the list, find the parent ScrollView and
 * subscribe handlers, and OnDisappearing to unsubscribe and cancel pending searches; Dispose also
 * detaches the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using NormeZo.Commons.Components.ZaltevanNativeListView;

namespace NormeZo.Commons.Components.FieldAutocompletion
{
	public class AutoCompleteEntry : ZaltevanEntry, IDisposable
	{
		#region Events
		/// <summary>
		/// These hide the inherited Focused and Unfocused events. They are raised only from the
		/// IsFocused change callback, while AddListeners consumes the base events. The empty
		/// delegate defaults let every event here be invoked without a null check.
		/// </summary>
		public event EventHandler<FocusEventArgs> Focused = delegate { };
		public event EventHandler<FocusEventArgs> Unfocused = delegate { };
		public event Action SearchTextChanged = delegate { };

		/// <summary>
		/// Notifies the observer whenever the user selects a suggestion.
		/// This notification is always thrown BEFORE the <see cref="SearchTextChanged"/> event.
		/// </summary>
		public event Action<ISuggestion> SuggestionSelected = delegate { };

		/// <summary>
		/// Notifies the observer when the search suggestion pops-in or pops-off the screen.
		/// </summary>
		public event Action<bool> SuggestionsVisibilityChanged = delegate { };
		#endregion

		#region IsFocused
		/// <summary>
		/// Registered as the propertyChanged callback, so it runs after IsFocused is stored and
		/// turns each real change into this class's Focused or Unfocused event. OneWayToSource
		/// pushes the value out to a bound source instead of reading from it.
		/// </summary>
		private static readonly BindablePropertyKey IsFocusedPropertyKey = BindableProperty.CreateReadOnly("IsFocused", typeof(bool), typeof(AutoCompleteEntry), false, BindingMode.OneWayToSource, null, (bindable, oldValue, newValue) =>
		{
			var oldValueBool = (bool)oldValue;
			var newValueBool = (bool)newValue;
			if (oldValueBool == newValueBool)
				return;

			var field = (AutoCompleteEntry)bindable;
			if (newValueBool)
				field.Focused(field, new FocusEventArgs(field, true));
			else
				field.Unfocused(field, new FocusEventArgs(field, false));
		});

		public static readonly BindableProperty IsFocusedProperty = IsFocusedPropertyKey.BindableProperty;
		public bool IsFocused
		{
			get { return (bool)GetValue(IsFocusedProperty); }
			private set { SetValue(IsFocusedPropertyKey, value); }
		}
		#endregion

		#region SuggestionsProvider
		/// <summary>
		/// Here, and in the other Create calls that pass null, null before the lambda, the lambda
		/// is the propertyChanging callback. It runs before the new value is stored, so it must use
		/// newValue rather than the property getter. This one hands the delegate to the internal
		/// provider that runs the searches.
		/// </summary>
		public static readonly BindableProperty SuggestionsProviderProperty = BindableProperty.Create("SuggestionsProvider", typeof(SuggestionProviderDelegate), typeof(AutoCompleteEntry), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
		{
			var field = (AutoCompleteEntry)bindable;
			field._suggestionsProvider.ProviderDelegate = (SuggestionProviderDelegate)newValue;
		});
		public SuggestionProviderDelegate SuggestionsProvider
		{
			get { return (SuggestionProviderDelegate)GetValue(SuggestionsProviderProperty); }
			set { SetValue(SuggestionsProviderProperty, value); }
		}
		#endregion

		#region SuggestionsCellViews
		public static readonly BindableProperty SuggestionsCellViewsProperty = BindableProperty.Create("SuggestionsCellViews", typeof(IAutocompletionCellViews), typeof(AutoCompleteEntry), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
		{
			var field = (AutoCompleteEntry)bindable;
			// Moves the Selected subscription from the old cell views to the new ones, so only the
			// current instance can select a suggestion.
			if (oldValue != null)
				((IAutocompletionCellViews)oldValue).Selected -= field.HandleCellViewsSelected;

			field.AutoCompletionListView.CellViews = (IAutocompletionCellViews)newValue;

			if (newValue != null)
				((IAutocompletionCellViews)newValue).Selected += field.HandleCellViewsSelected;
		});
		public IAutocompletionCellViews SuggestionsCellViews
		{
			get { return (IAutocompletionCellViews)GetValue(SuggestionsCellViewsProperty); }
			set { SetValue(SuggestionsCellViewsProperty, value); }
		}
		#endregion

		#region SuggestionsCellViewsClassName
		public static readonly BindableProperty SuggestionsCellViewsClassNameProperty = BindableProperty.Create("SuggestionsCellViewsClassName", typeof(string), typeof(AutoCompleteEntry), string.Empty, BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
		{
			// Builds the cell views from a type name with Type.GetType, which needs a name
			// resolvable from here and a parameterless constructor. An unresolved name yields
			// null, and Activator.CreateInstance then throws. Assigning SuggestionsCellViews runs
			// that property's callback, which rewires the Selected handler. A null or empty name
			// clears the cell views.
			var classPath = (string)newValue;
			if (!string.IsNullOrEmpty(classPath))
			{
				Type type = Type.GetType(classPath);
				object instance = Activator.CreateInstance(type);
				var field = (AutoCompleteEntry)bindable;
				field.SuggestionsCellViews = (IAutocompletionCellViews)instance;
			}
			else
				((AutoCompleteEntry)bindable).SuggestionsCellViews = null;
		});
		public string SuggestionsCellViewsClassName
		{
			get { return (string)GetValue(SuggestionsCellViewsClassNameProperty); }
			set { SetValue(SuggestionsCellViewsClassNameProperty, value); }
		}

		#endregion

        #region SuggestionsData
        /// <summary>
        /// Replaces the data source the constructor gave the list.
        /// </summary>
        public static readonly BindableProperty SuggestionsDataProperty = BindableProperty.Create("SuggestionsData", typeof(IZaltevanNativeListViewData), typeof(AutoCompleteEntry), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
		{
			var field = (AutoCompleteEntry)bindable;
			field.AutoCompletionListView.Data = (IZaltevanNativeListViewData)newValue;
		});
		public IZaltevanNativeListViewData SuggestionsData
		{
			get { return (IZaltevanNativeListViewData)GetValue(SuggestionsDataProperty); }
			set { SetValue(SuggestionsDataProperty, value); }
		}
		#endregion

		#region SelectedSuggestion
		/// <summary>
		/// OneWayToSource: the entry writes the matched suggestion out to the bound source.
		/// UpdateSuggestions and HandleCellViewsSelected set it, and HandleSearchTextChanged clears
		/// it.
		/// </summary>
		public static readonly BindablePropertyKey SelectedSuggestionPropertyKey = BindableProperty.CreateReadOnly("SelectedSuggestion", typeof(ISuggestion), typeof(AutoCompleteEntry), null, BindingMode.OneWayToSource);
		public static readonly BindableProperty SelectedSuggestionProperty = SelectedSuggestionPropertyKey.BindableProperty;

		public ISuggestion SelectedSuggestion
		{
			get { return (ISuggestion)GetValue(SelectedSuggestionProperty); }
			set { SetValue(SelectedSuggestionPropertyKey,value); }
		}
        #endregion

        #region SuggestionsBackgroundColor
        public static readonly BindableProperty SuggestionsBackgroundColorProperty = BindableProperty.Create("SuggestionsBackgroundColor", typeof(Color), typeof(AutoCompleteEntry), Color.Transparent, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
		{
			var field = (AutoCompleteEntry)bindable;
			field.AutoCompletionListView.BackgroundColor = (Color)newValue;
		});

		public Color SuggestionsBackgroundColor
		{
			get { return (Color)GetValue(SuggestionsBackgroundColorProperty); }
			set { SetValue(SuggestionsBackgroundColorProperty, value); }
		}
		#endregion

		#region SuggestionXReference
		/// <summary>
		/// When set, LayoutSuggestionsView takes the list's X offset and default width from this
		/// element instead of the entry; the Y position always comes from the entry.
		/// </summary>
		public static readonly BindableProperty SuggestionsXRerefenceProperty = BindableProperty.Create("SuggestionsXReference", typeof(VisualElement), typeof(AutoCompleteEntry), null, BindingMode.OneWay, null, null, null);
		public VisualElement SuggestionsXReference
		{
			get { return (VisualElement)GetValue(SuggestionsXRerefenceProperty); }
			set { SetValue(SuggestionsXRerefenceProperty, value); }
		}
        #endregion

        #region SuggestionsWidth
        /// <summary>
        /// A value above zero fixes the list width; zero or less falls back to the width of the X
        /// reference.
        /// </summary>
        public static readonly BindableProperty SuggestionsWidthProperty = BindableProperty.Create("SuggestionsWidth", typeof(double), typeof(AutoCompleteEntry), 0d, BindingMode.OneWay, null, null, null);
		public double SuggestionsWidth
		{
			get { return (double)GetValue(SuggestionsWidthProperty); }
			set { SetValue(SuggestionsWidthProperty, value); }
		}
		#endregion

		#region SuggestionsListContainer

		/// <summary>
		/// If left null, Initialize fills it with the nearest AbsoluteLayout ancestor.
		/// </summary>
		public static readonly BindableProperty SuggestionsListContainerProperty = BindableProperty.Create("SuggestionsListContainer", typeof(AbsoluteLayout), typeof(AutoCompleteEntry), null, BindingMode.OneWay, null, null, null);
		public AbsoluteLayout SuggestionsListContainer
		{
			get { return (AbsoluteLayout)GetValue(SuggestionsListContainerProperty); }
			set { SetValue(SuggestionsListContainerProperty, value); }
		}
		#endregion

		#region SuggestionsListHeader
		public static readonly BindableProperty SuggestionsListHeaderProperty = BindableProperty.Create(nameof(SuggestionsListHeader), typeof(View), typeof(AutoCompleteEntry), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
		{
			var field = (AutoCompleteEntry)bindable;
			field.AutoCompletionListView.HeaderView = (View)newValue;
		});

		public View SuggestionsListHeader
		{
			get { return (View)GetValue(SuggestionsListHeaderProperty); }
			set { SetValue(SuggestionsListHeaderProperty, value); }
		}
		#endregion

		#region SuggestionsListHeaderBindingContext
		public static readonly BindableProperty SuggestionsListHeaderBindingContextProperty = BindableProperty.Create(nameof(SuggestionsListHeaderBindingContext), typeof(object), typeof(AutoCompleteEntry), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
		{
			var field = (AutoCompleteEntry)bindable;
			field.AutoCompletionListView.HeaderViewBindingContext = newValue;
		});

		public object SuggestionsListHeaderBindingContext
		{
			get { return GetValue(SuggestionsListHeaderBindingContextProperty); }
			set { SetValue(SuggestionsListHeaderBindingContextProperty, value); }
		}
		#endregion

		#region SuggestionsListEnableScrollBounces
		public static readonly BindableProperty SuggestionsListEnableIosScrollBouncesProperty = BindableProperty.Create(nameof(SuggestionsListEnableIosScrollBounces), typeof(bool), typeof(AutoCompleteEntry), defaultValue: true, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
		{
			var field = (AutoCompleteEntry)bindable;
			field.AutoCompletionListView.IosEnableScrollBounces = (bool)newValue;
		});

		public bool SuggestionsListEnableIosScrollBounces
		{
			get { return (bool)GetValue(SuggestionsListEnableIosScrollBouncesProperty); }
			set { SetValue(SuggestionsListEnableIosScrollBouncesProperty, value); }
		}
		#endregion

		#region SearchCompleted
		/// <summary>
		/// Executed with a null parameter when the user completes the entry, and only if
		/// CanExecute(null) returns true.
		/// </summary>
		public static readonly BindableProperty SearchCompletedCommandProperty = BindableProperty.Create("SearchCompletedCommand", typeof(ICommand), typeof(AutoCompleteEntry), null, BindingMode.OneWay);
		public ICommand SearchCompletedCommand
		{
			get { return (ICommand)GetValue(SearchCompletedCommandProperty); }
			set { SetValue(SearchCompletedCommandProperty, value); }
		}
		#endregion

		ZaltevanNativeListView.ZaltevanNativeListView AutoCompletionListView { get; set; }
		/// <summary>
		/// Default data source the list is created with; UpdateSuggestions writes each result set
		/// into it.
		/// </summary>
		readonly AutoCompletionListViewData _listViewData = new AutoCompletionListViewData();

		/// <summary>
		/// Created once in the constructor; SuggestionsProvider's callback gives it the search
		/// delegate.
		/// </summary>
		readonly SingleTaskSuggestionProvider _suggestionsProvider;
		bool _disposed;
		/// <summary>
		/// Nearest ScrollView ancestor, found in OnAppearing. Its Scrolled event re-runs the
		/// layout, because the list's Y depends on ScrollY.
		/// </summary>
		ScrollView ParentScrollView { get; set; }

		#region Constructors
		public AutoCompleteEntry()
		{
			// The list starts hidden and only appears through SuggestionsIsVisible. Tapping its
			// empty area drops focus, which hides it again.
			AutoCompletionListView = new ZaltevanNativeListView.ZaltevanNativeListView
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				UseDefaultSeparator = false,
				MultipleTouchEnabled = false,
				IsVisible = false,
                Data = _listViewData,
			};
			AutoCompletionListView.EmptyAreaClicked += HandleOnEmptyAreaClicked;

			_suggestionsProvider = new SingleTaskSuggestionProvider();

			// Starting with an empty string keeps Text non-null for the Trim call in
			// UpdateSuggestions.
			Text = "";

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Standard dispose pattern: the _disposed flag makes repeat calls no-ops, and managed
		/// cleanup runs only when called from Dispose(). It removes the list from its container and
		/// detaches each handler this class attached, so the container and cell views stop
		/// referencing this entry.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
                    RemoveListeners();

					if (AutoCompletionListView != null)
					{
						if (SuggestionsListContainer != null)
							SuggestionsListContainer.Children.Remove(AutoCompletionListView);

					    AutoCompletionListView.EmptyAreaClicked -= HandleOnEmptyAreaClicked;
					}

                    if (SuggestionsCellViews != null)
                        SuggestionsCellViews.Selected -= HandleCellViewsSelected;
				    
                    ParentScrollView = null;
				}

                _disposed = true;
			}
		}

        #endregion

		public void RequestScrollToTop(bool animated)
		{
			if (AutoCompletionListView != null)
				AutoCompletionListView.ScrollRequest(ZaltevanNativeListViewScrollType.Top, animated: animated);
		}

		/// <summary>
		/// Walks up Parent links from the immediate parent and returns the first AbsoluteLayout.
		/// Throws InvalidOperationException when the chain ends without one, for example when the
		/// entry is not yet placed in a page.
		/// </summary>
		AbsoluteLayout FindAbsoluteLayoutContainer()
		{
			AbsoluteLayout container = null;
			VisualElement parent = Parent as VisualElement;
			while (parent != null)
			{
				if (parent is AbsoluteLayout cont)
				{
					container = cont;
					break;
				}

				parent = parent.Parent as VisualElement;
			}

			if (container == null)
				throw new InvalidOperationException($"{GetType()} must be in AbsoluteLayout");

			return container;
		}

		/// <summary>
		/// Can be called repeatedly: the container is looked up only while unset, and the list is
		/// added only once. Add appends, so the list sits above children added earlier.
		/// </summary>
		public void Initialize()
		{
			if (SuggestionsListContainer == null)
				SuggestionsListContainer = FindAbsoluteLayoutContainer();

			if (!SuggestionsListContainer.Children.Contains(AutoCompletionListView))
				SuggestionsListContainer.Children.Add(AutoCompletionListView);
		}

		/// <summary>
		/// Tests each ancestor's parent, so the immediate Parent is never itself taken as the
		/// ScrollView; the first candidate is the grandparent. Parent must already be set when this
		/// runs.
		/// </summary>
		void InitializeParentScrollView()
		{
			ParentScrollView = null;
			var parent = Parent as VisualElement;
			do
			{
				ParentScrollView = parent.Parent as ScrollView;
				parent = parent.Parent as VisualElement;
			} while (parent != null && ParentScrollView == null);
		}

		/// <summary>
		/// Order matters. AddListeners subscribes to the container's SizeChanged and the
		/// ScrollView's Scrolled, so Initialize and InitializeParentScrollView must run first. The
		/// final layout places the list before any resize arrives.
		/// </summary>
		public virtual void OnAppearing()
		{
			Initialize();
			InitializeParentScrollView();
			AddListeners();
			LayoutSuggestionsView();
		}
		/// <summary>
		/// Undoes the subscriptions made in OnAppearing and cancels any pending search in the
		/// provider.
		/// </summary>
		public virtual void OnDisappearing()
		{
			RemoveListeners();
			_suggestionsProvider.CancelPendingTaks();
		}

		/// <summary>
		/// base.Focused and base.Unfocused feed IsFocused, whose callback raises this class's
		/// Unfocused event, which HandleFieldUnfocused uses to hide the list. Scrolling reuses the
		/// size handler because both only need a relayout.
		/// </summary>
		void AddListeners()
		{
			TextChanged += HandleSearchTextChanged;
			Completed += HandleSearchCompleted;
			base.Focused += HandleOnFieldBaseFocusChanged;
			base.Unfocused += HandleOnFieldBaseFocusChanged;

			Unfocused += HandleFieldUnfocused;
			SuggestionsListContainer.SizeChanged += HandleOnContainerSizeChanged;
			if (ParentScrollView != null)
				ParentScrollView.Scrolled += HandleOnContainerSizeChanged;

		}

		void RemoveListeners()
		{
            TextChanged -= HandleSearchTextChanged;
			Completed -= HandleSearchCompleted;
			base.Focused -= HandleOnFieldBaseFocusChanged;
			base.Unfocused -= HandleOnFieldBaseFocusChanged;

			Unfocused -= HandleFieldUnfocused;
			SuggestionsListContainer.SizeChanged -= HandleOnContainerSizeChanged;
			if (ParentScrollView != null)
				ParentScrollView.Scrolled -= HandleOnContainerSizeChanged;
		}

        #region Event Handlers

        void HandleOnEmptyAreaClicked()
        {
            Unfocus();
        }

		void HandleOnFieldBaseFocusChanged(object sender, FocusEventArgs args)
		{
			IsFocused = args.IsFocused;
		}

		/// <summary>
		/// Skips the search when the trimmed new text equals the selected suggestion's text, which
		/// is the case for the TextChanged raised when HandleCellViewsSelected assigns Text.
		/// Example: after picking "Rome", setting Text to "Rome" returns here, while typing "Rom"
		/// afterwards clears the selection and starts a new search.
		/// </summary>
		void HandleSearchTextChanged(object sender, TextChangedEventArgs args)
		{
            if (SelectedSuggestion != null && SelectedSuggestion.Text.Equals(args.NewTextValue?.Trim()))
				return;

            SelectedSuggestion = null;
			RefreshSuggestions();
			SearchTextChanged();
		}

		/// <summary>
		/// On completion it notifies SearchTextChanged first, then runs the command, then hides the
		/// list and drops focus.
		/// </summary>
		void HandleSearchCompleted(object sender, EventArgs args)
		{
			SearchTextChanged();
			if (SearchCompletedCommand?.CanExecute(null) == true)
				 SearchCompletedCommand.Execute(null);
			
			ClearSuggestions();
            Unfocus();
		}

        /// <summary>
        /// SelectedSuggestion must be set before Text. Otherwise the TextChanged from the next line
        /// would clear it and start a new search. SuggestionSelected fires before
        /// SearchTextChanged, as that event's documentation states.
        /// </summary>
        void HandleCellViewsSelected(ISuggestion item)
		{
            SelectedSuggestion = item;

            Text = item.Text;
            ClearSuggestions();
            SelectSuggestion(item);
            SearchTextChanged();
			Unfocus();
		}

		void HandleFieldUnfocused(object sender, FocusEventArgs e)
		{
			ClearSuggestions();
		}

        void HandleOnContainerSizeChanged(object sender, EventArgs args)
        {
            LayoutSuggestionsView();
        }

        #endregion

        /// <summary>
        /// Searches only when a delegate is set and the entry has focus, handing the current text
        /// and this entry to the provider.
        /// </summary>
        public void RefreshSuggestions()
		{
			if (SuggestionsProvider != null && IsFocused)
				_suggestionsProvider.FindSuggestions(Text, this);
		}

		/// <summary>
		/// The list update is queued to the main thread, but SelectedSuggestion is set right away
		/// on the calling thread, so it can change before the list shows. An empty result still
		/// shows the list when a header is set, so the header can appear on its own.
		/// </summary>
		public void UpdateSuggestions(IList<ISuggestion> items)
		{
			//not showing because the entry has lost focus
			if (!IsFocused)
				return;

			// Nothing to show, not even a header
			if (items == null || (items.Count == 0 && SuggestionsListHeader == null))
			{
				ClearSuggestions();
				return;
			}

			Device.BeginInvokeOnMainThread(() =>
			{
				LayoutSuggestionsView();
				_listViewData.Update(items);
				SuggestionsIsVisible = true;
				AutoCompletionListView.ScrollRequest(ZaltevanNativeListViewScrollType.Top, animated: false);
			});

			// Picks the item whose text equals the trimmed Text; for example, Text " Rome "
			// matches item "Rome". With no match it becomes null.
			SelectedSuggestion = items.SingleOrDefault(o => o.Text.Equals(Text.Trim()));
		}

		/// <summary>
		/// Cancels any pending search before hiding. The hide is queued to the main thread, like
		/// the show in UpdateSuggestions.
		/// </summary>
		public void ClearSuggestions()
		{
			_suggestionsProvider.CancelPendingTaks();
			Device.BeginInvokeOnMainThread(() =>
			{
				SuggestionsIsVisible = false;
			});
		}

		void SelectSuggestion(ISuggestion suggestion)
		{
			SuggestionSelected(suggestion);
		}

		/// <summary>
		/// SuggestionsVisibilityChanged is raised only on a real change, so a repeated hide or show
		/// raises nothing.
		/// </summary>
		public bool SuggestionsIsVisible
		{
			get { return AutoCompletionListView.IsVisible; }
			set
			{
				if (AutoCompletionListView.IsVisible != value)
				{
					AutoCompletionListView.IsVisible = value;
					SuggestionsVisibilityChanged(value);
				}
			}
		}

		/// <summary>
		/// A change of the entry's Y moves the list, since the list's top is computed from the
		/// entry's bottom.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName = null)
		{
			if (propertyName == Xamarin.Forms.Layout.YProperty.PropertyName)
				LayoutSuggestionsView();
			
			base.OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Assigning the empty string raises TextChanged, so when listeners are attached it also
		/// clears SelectedSuggestion and runs a search.
		/// </summary>
		public void Reset()
		{
			Text = "";
		}

		/// <summary>
		/// Places the list in the container's coordinates just under the entry. X and width come
		/// from the reference, and Y from the entry's own bounds; both sums add ancestor offsets up
		/// to the container. The layout flags make only the height proportional, so x, y and width
		/// are absolute units.
		/// </summary>
		void LayoutSuggestionsView()
		{
			var reference = SuggestionsXReference ?? (VisualElement)this;

			//X Delta è la distanza sulla X tra quest'Entry e il container delle liste di suggetimenti
			var xPos = 0d;
			// The sum starts at the reference's parent, so the reference's own X is not added. The
			// sum stops at SuggestionsListContainer, and the container's own X is left out.
			VisualElement parent = reference.Parent as VisualElement;
			// Example: a reference inside a StackLayout at X 16, which sits inside a Grid at X 8
			// inside the container, gives xPos 24.
			while (parent != null && parent != this.SuggestionsListContainer)
			{
				xPos += parent.X;
				parent = parent.Parent as VisualElement;
			}

			// Calcola la larghezza (da settings o automatica)
			double width = SuggestionsWidth > 0 ? SuggestionsWidth : reference.Width;

			//Y Delta è la distanza sulla Y tra quest'Entry e il container delle liste di suggetimenti
			var yPos = 0d;
			// Unlike X, the Y sum starts from the entry's own parent, not from the reference.
			parent = this.Parent as VisualElement;
			while (parent != null && parent != this.SuggestionsListContainer)
			{
				yPos += parent.Y;
				parent = parent.Parent as VisualElement;
			}

			// Bounds.Bottom adds the entry's own Y plus its height. Example: an entry at Y 40 with
			// height 44, whose ancestors' Y values sum to 100, gives a list top of 184.
			var yDelta = yPos + Bounds.Bottom;

			//Recupera del ScrollView parent se c'è né
			ScrollView scrollViewWithYOffset = null;
			// Same nearest-ScrollView search as InitializeParentScrollView, repeated here so the
			// current scroll offset is read.
			parent = this.Parent as VisualElement;
			do
			{
				scrollViewWithYOffset = parent.Parent as ScrollView;
				parent = parent.Parent as VisualElement;
			} while (parent != null && scrollViewWithYOffset == null);

			//Se è presente e cè uno scroll di quel scrollview, sortrae dal Y Delta lo scroll-y di quel scroll view
			if (scrollViewWithYOffset != null)
			{
				var scrollY = scrollViewWithYOffset.ScrollY;
				yDelta -= scrollY;
			}

			// Calcola l'altezza della lista.
			// Ovviamente tiene conto che la lista non può essere più alta del suo container
			var heightProportional = 1d;
			// The list fills the rest of the container below its top. Example: a container height
			// of 800 and a yDelta of 200 give 1 - 0.25 = 0.75, a list 600 tall that ends at the
			// container's bottom. While the container has no height yet, the value stays 1.
			if (SuggestionsListContainer.Height > 0)
				heightProportional -= (yDelta / SuggestionsListContainer.Height);

			//Imposta le bounds della lista, con un operazione dispachata al thread
			Device.BeginInvokeOnMainThread(() =>
			{
				// Queued to the main thread, since this method also runs from event handlers and
				// layout changes belong on that thread.
				AbsoluteLayout.SetLayoutFlags(AutoCompletionListView, AbsoluteLayoutFlags.HeightProportional);
				AbsoluteLayout.SetLayoutBounds(AutoCompletionListView, new Rectangle(xPos, yDelta, width, heightProportional));
			});
		}
	}
}
