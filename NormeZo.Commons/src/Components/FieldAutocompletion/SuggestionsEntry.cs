/*
 * Extends an entry with a floating suggestion list. An items source is passed through a text
 * converter and becomes Suggestion wrappers, which are held in a list view placed inside an
 * ancestor AbsoluteLayout rather than inside the entry itself. OnAppearing finds that container
 * and the nearest ScrollView, subscribes to focus, completion, resize and scroll events, and
 * positions the list just below the entry; OnDisappearing or Dispose removes those subscriptions.
 * The entry keeps its own IsFocused flag apart from the native one, so the focus loss caused by
 * tapping a suggestion does not hide the list before the tap's Selected callback arrives.
 * Selecting a suggestion copies its text into the entry, hides the list and raises
 * SuggestionSelected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NormeZo.Commons.Statics;
using Xamarin.Forms;
using System.Windows.Input;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using System.Linq;

namespace NormeZo.Commons.Components.FieldAutocompletion
{
    public class SuggestionsEntry : ZaltevanEntry
    {
        /// <summary>
        /// This flag is true between a suggestion cell's touch-down and its selection or cancel.
        /// While it is true, native focus loss is not copied into IsFocused.
        /// </summary>
        private bool _isSelectingSuggestion = false;

        #region Properties
        /// <summary>
        /// The list view is created in the constructor before any bindable property can be set,
        /// because several property callbacks below write straight into it.
        /// </summary>
        protected ZaltevanNativeListView.ZaltevanNativeListView AutoCompletionListView
        {
            get;
            set;
        }

        /// <summary>
        /// This object is shared with the list view as its Data, and RefreshSuggestions pushes each
        /// rebuilt suggestion list into it.
        /// </summary>
        protected AutoCompletionListViewData _listViewData = new AutoCompletionListViewData();
        #endregion

        #region Events
        /// <summary>
        /// These events hide the base entry's focus events and are raised only by changes to
        /// IsFocused. The empty default handlers let them be invoked without a null check.
        /// </summary>
        public event EventHandler<FocusEventArgs> Focused = (e, n) => { };
        public event EventHandler<FocusEventArgs> Unfocused = (e, n) => { };
        public event Action<ISuggestion> SuggestionSelected = (e) => { };
        public event Action<bool> SuggestionsVisibilityChanged = (e) => { };
        #endregion
        #region Bindable Props
        /// <summary>
        /// IsFocused is read-only outside the class. Its change callback turns each real change of
        /// the flag into one Focused or Unfocused event of this class.
        /// </summary>
        private static readonly BindablePropertyKey IsFocusedPropertyKey = BindableProperty.CreateReadOnly("IsFocused", typeof(bool), typeof(SuggestionsEntry), false, BindingMode.OneWayToSource, null, propertyChanged: (bindable, oldValue, newValue) =>
        {
            bool oldV = (bool)oldValue;
            bool newV = (bool)newValue;

            if (oldV == newV)
                return;

            var view = (SuggestionsEntry)bindable;
            if (newV)
            {
                view.Focused(view, new FocusEventArgs(view, true));
            }
            else
            {
                view.Unfocused(view, new FocusEventArgs(view, false));
            }
        });
        public static readonly BindableProperty IsFocusedProperty = IsFocusedPropertyKey.BindableProperty;
        public bool IsFocused
        {
            get => (bool)GetValue(IsFocusedProperty);
            private set { SetValue(IsFocusedPropertyKey, value); }
        }

        /// <summary>
        /// This uses propertyChanging, so handlers move from the old cell views to the new ones and
        /// the list view receives the new value before it is stored. A null value only detaches the
        /// old handlers.
        /// </summary>
        public static readonly BindableProperty SuggestionsCellViewsProperty = BindableProperty.Create("SuggestionsCellViews", typeof(IAutocompletionCellViews), typeof(SuggestionsEntry), (IAutocompletionCellViews)null, BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
        {
            var view = ((SuggestionsEntry)bindable);

            if (oldValue != null)
            {
                ((IAutocompletionCellViews)oldValue).Selected -= view.HandleCellViewsSelected;
                ((IAutocompletionCellViews)oldValue).TouchDown -= view.HandleCellViewsTouchDown;
                ((IAutocompletionCellViews)oldValue).TouchCancel -= view.HandleCellViewsTouchCancel;
            }

            view.AutoCompletionListView.CellViews = (IAutocompletionCellViews)newValue;

            if (newValue != null)
            {
                ((IAutocompletionCellViews)newValue).Selected += (view.HandleCellViewsSelected);
                ((IAutocompletionCellViews)newValue).TouchDown += view.HandleCellViewsTouchDown;
                ((IAutocompletionCellViews)newValue).TouchCancel += view.HandleCellViewsTouchCancel;
            }
        });
        public IAutocompletionCellViews SuggestionsCellViews
        {
            get => (IAutocompletionCellViews)GetValue(SuggestionsCellViewsProperty);
            set => SetValue(SuggestionsCellViewsProperty, value);
        }
        /// <summary>
        /// The name is resolved with Type.GetType, instantiated through its parameterless
        /// constructor and assigned to SuggestionsCellViews, which wires its events. An empty or
        /// null name sets SuggestionsCellViews to null.
        /// </summary>
        public static readonly BindableProperty SuggestionsCellViewsClassNameProperty = BindableProperty.Create("SuggestionsCellViewsClassName", typeof(string), typeof(SuggestionsEntry), string.Empty, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cellViewNameConfig = (string)newValue;

            if (!string.IsNullOrEmpty(cellViewNameConfig))
            {
                var type = Type.GetType(cellViewNameConfig);
                var instance = Activator.CreateInstance(type);
                ((SuggestionsEntry)bindable).SuggestionsCellViews = (IAutocompletionCellViews)instance;
            }
            else
            {
                ((SuggestionsEntry)bindable).SuggestionsCellViews = null;
            }
        });
        public string SuggestionsCellViewsClassName
        {
            get => (string)GetValue(SuggestionsCellViewsClassNameProperty);
            set => SetValue(SuggestionsCellViewsClassNameProperty, value);
        }

        /// <summary>
        /// The key is private, but the public setter writes through it, so the value can also be
        /// set from outside the class.
        /// </summary>
        private static readonly BindablePropertyKey SelectedSuggestionPropertyKey = BindableProperty.CreateReadOnly("SelectedSuggestion", typeof(ISuggestion), typeof(SuggestionsEntry), null);
        public static readonly BindableProperty SelectedSuggestionProperty = SelectedSuggestionPropertyKey.BindableProperty;
        public ISuggestion SelectedSuggestion
        {
            get => (ISuggestion)GetValue(SelectedSuggestionProperty);
            set => SetValue(SelectedSuggestionPropertyKey, value);
        }

        /// <summary>
        /// Setting the source, the converter or the image rebuilds every suggestion through
        /// RefreshSuggestions.
        /// </summary>
        public static readonly BindableProperty SuggestionsSourceProperty = BindableProperty.Create("SuggestionsSource", typeof(List<object>), typeof(SuggestionsEntry), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            ((SuggestionsEntry)bindable).RefreshSuggestions();
        });
        public List<object> SuggestionsSource
        {
            get => (List<object>)GetValue(SuggestionsSourceProperty);
            set => SetValue(SuggestionsSourceProperty, value);
        }

        /// <summary>
        /// The converter maps each source item to its display text. The constructor installs
        /// ToString when no converter is set.
        /// </summary>
        public static readonly BindableProperty SuggestionsSourceConverterProperty = BindableProperty.Create("SuggestionsSourceConverter", typeof(ConvertSuggestionsSource), typeof(SuggestionsEntry), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            ((SuggestionsEntry)bindable).RefreshSuggestions();
        });
        public ConvertSuggestionsSource SuggestionsSourceConverter
        {
            get => (ConvertSuggestionsSource)GetValue(SuggestionsSourceConverterProperty);
            set => SetValue(SuggestionsSourceConverterProperty, value);
        }

        /// <summary>
        /// This image becomes the icon of every suggestion, so all items share one image.
        /// </summary>
        public static readonly BindableProperty SuggestionImageProperty = BindableProperty.Create("SuggestionImage", typeof(string), typeof(SuggestionsEntry), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            ((SuggestionsEntry)bindable).RefreshSuggestions();
        });
        public string SuggestionImage
        {
            get => (string)GetValue(SuggestionImageProperty);
            set => SetValue(SuggestionImageProperty, value);
        }

        /// <summary>
        /// The color is applied in propertyChanging, so the list view gets it as soon as it is set.
        /// </summary>
        public static readonly BindableProperty SuggestionsBackgroundColorProperty = BindableProperty.Create("SuggestionsBackgroundColor", typeof(Color), typeof(SuggestionsEntry), Color.Transparent, BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
        {
            ((SuggestionsEntry)bindable).AutoCompletionListView.BackgroundColor = (Color)newValue;
        });
        public Color SuggestionsBackgroundColor
        {
            get => (Color)GetValue(SuggestionsBackgroundColorProperty);
            set => SetValue(SuggestionsBackgroundColorProperty, value);
        }

        /// <summary>
        /// When set, this view replaces the entry as the source of the list's X position and
        /// default width; the Y position still comes from the entry.
        /// </summary>
        public static readonly BindableProperty SuggestionsXRerefenceProperty = BindableProperty.Create("SuggestionsXReference", typeof(VisualElement), typeof(SuggestionsEntry), (VisualElement)null, BindingMode.OneWay, null, null);
        public VisualElement SuggestionsXReference
        {
            get => (VisualElement)GetValue(SuggestionsXRerefenceProperty);
            set => SetValue(SuggestionsXRerefenceProperty, value);
        }

        /// <summary>
        /// A value above zero fixes the list width, while the default of zero uses the width of the
        /// X reference view. Each change lays the list out again.
        /// </summary>
        public static readonly BindableProperty SuggestionsWidthProperty = BindableProperty.Create("SuggestionsWidth", typeof(double), typeof(SuggestionsEntry), 0d, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => { ((SuggestionsEntry)bindable).LayoutSuggestionsView(); });
        public double SuggestionsWidth
        {
            get => (double)GetValue(SuggestionsWidthProperty);
            set => SetValue(SuggestionsWidthProperty, value);
        }

        /// <summary>
        /// This is the AbsoluteLayout that hosts the list. If it is left null, Initialize finds the
        /// nearest ancestor AbsoluteLayout.
        /// </summary>
        public static readonly BindableProperty SuggestionsListContainerProperty = BindableProperty.Create("SuggestionsListContainer", typeof(AbsoluteLayout), typeof(SuggestionsEntry), (AbsoluteLayout)null, BindingMode.OneWay, null, null);
        public AbsoluteLayout SuggestionsListContainer
        {
            get => (AbsoluteLayout)GetValue(SuggestionsListContainerProperty);
            set => SetValue(SuggestionsListContainerProperty, value);
        }
        /// <summary>
        /// InitializeParentScrollView fills this in, and its Scrolled event makes the list lay out
        /// again.
        /// </summary>
        private ScrollView ParentScrollView
        {
            get;
            set;
        }
        /// <summary>
        /// The header and its binding context below are passed to the list view in
        /// propertyChanging.
        /// </summary>
        public static readonly BindableProperty SuggestionsListHeaderProperty = BindableProperty.Create("SuggestionsListHeader", typeof(View), typeof(SuggestionsEntry), (View)null, BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
        {
            ((SuggestionsEntry)bindable).AutoCompletionListView.HeaderView = (View)newValue;
        });
        public View SuggestionsListHeader
        {
            get { return (View)GetValue(SuggestionsListHeaderProperty); }
            set { SetValue(SuggestionsListHeaderProperty, value); }
        }

        public static readonly BindableProperty SuggestionsListHeaderBindingContextProperty = BindableProperty.Create("SuggestionsListHeaderBindingContext", typeof(object), typeof(SuggestionsEntry), null, BindingMode.OneWay, propertyChanging: (bindable, oldValue, newValue) =>
        {
            ((SuggestionsEntry)bindable).AutoCompletionListView.HeaderViewBindingContext = newValue;
        });

        public object SuggestionsListHeaderBindingContext
        {
            get { return GetValue(SuggestionsListHeaderBindingContextProperty); }
            set { SetValue(SuggestionsListHeaderBindingContextProperty, value); }
        }
        /// <summary>
        /// This command is executed with a null parameter when the entry's Completed event fires,
        /// provided CanExecute allows it.
        /// </summary>
        public static readonly BindableProperty SearchCompletedCommandProperty = BindableProperty.Create("SearchCompletedCommand", typeof(ICommand), typeof(SuggestionsEntry), (ICommand)null, BindingMode.OneWay, null, null);
        public ICommand SearchCompletedCommand
        {
            get => (ICommand)GetValue(SearchCompletedCommandProperty);
            set => SetValue(SearchCompletedCommandProperty, value);
        }

        #endregion
        #region Constructors
        /// <summary>
        /// The list view starts hidden and bound to _listViewData, and it sits in no container
        /// until Initialize adds it.
        /// </summary>
        public SuggestionsEntry()
        {
            AutoCompletionListView = new ZaltevanNativeListView.ZaltevanNativeListView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                UseDefaultSeparator = false,
                MultipleTouchEnabled = false,
                IsVisible = false,
                Data = _listViewData,
            };

            // Setting the default converter fires RefreshSuggestions, which does nothing here
            // because SuggestionsSource is still null.
            if (this.SuggestionsSourceConverter == null)
            {
                this.SuggestionsSourceConverter = delegate (object source) { return source.ToString(); };
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// This hides the base Focus. When the entry already counts as focused, it returns true
        /// without asking the platform again.
        /// </summary>
        public new bool Focus()
        {
            if (IsFocused)
                return true;

            return base.Focus();
        }

        /// <summary>
        /// This hides the base Unfocus. After a suggestion tap, the native entry may already have
        /// lost focus while IsFocused stays true; in that case only the flag is reset, which raises
        /// Unfocused and clears the list. Otherwise the native unfocus runs and its Unfocused event
        /// updates the flag. Nothing happens when IsFocused is false.
        /// </summary>
        public new void Unfocus()
        {
            if (IsFocused)
            {
                if (!base.IsFocused)
                {
                    this.IsFocused = base.IsFocused;
                    return;
                }
                else
                {
                    base.Unfocus();
                }
            }
        }
        /// <summary>
        /// Scrolls the suggestion list back to its first row.
        /// </summary>
        public void RequestScrollToTop(bool animated)
        {
            if (this.AutoCompletionListView != null)
            {
                this.AutoCompletionListView.ScrollRequest(ZaltevanNativeListViewScrollType.Top, animated);
            }
        }
        #endregion

        #region IDisposable
        private bool _disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The cleanup runs once, and _disposed makes later calls do nothing. It unsubscribes the
        /// focus, size and scroll handlers, takes the list view out of its container, detaches the
        /// cell view handlers and drops the ScrollView reference.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    RemoveListeners();

                    //Removes AutoComplete View from the container
                    if (this.SuggestionsListContainer != null && this.AutoCompletionListView != null)
                    {
                        this.SuggestionsListContainer.Children.Remove(this.AutoCompletionListView);
                    }

                    if (this.SuggestionsCellViews != null)
                    {
                        this.SuggestionsCellViews.Selected -= this.HandleCellViewsSelected;
                        this.SuggestionsCellViews.TouchDown -= this.HandleCellViewsTouchDown;
                        this.SuggestionsCellViews.TouchCancel -= this.HandleCellViewsTouchCancel;
                    }

                    this.ParentScrollView = null;
                }

                _disposed = true;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Walks up through VisualElement parents and returns the first AbsoluteLayout. It throws
        /// InvalidOperationException when none exists, since the floating list can only be placed
        /// in one.
        /// </summary>
        private AbsoluteLayout FindAbsoluteLayoutContainer()
        {
            AbsoluteLayout containerView = null;
            var parent = this.Parent as VisualElement;
            while (parent != null)
            {
                if (parent is AbsoluteLayout layoutParent)
                {
                    containerView = layoutParent;
                    break;
                }
                parent = parent.Parent as VisualElement;
            }

            if (containerView == null)
            {
                throw new InvalidOperationException($"{this.GetType()} must be in AbsoluteLayout");
            }

            return containerView;
        }

        /// <summary>
        /// Ensures the container is known and holds the list view once, so repeated calls do not
        /// add the list view twice.
        /// </summary>
        public void Initialize()
        {
            if (this.SuggestionsListContainer == null)
            {
                this.SuggestionsListContainer = this.FindAbsoluteLayoutContainer();
            }

            if (!this.SuggestionsListContainer.Children.Contains(this.AutoCompletionListView))
            {
                this.SuggestionsListContainer.Children.Add(this.AutoCompletionListView);
            }
        }

        /// <summary>
        /// Records the nearest ScrollView above the entry, or null when there is none. Each step
        /// tests the parent of the current element, so the first element tested is the entry's
        /// grandparent.
        /// </summary>
        private void InitializeParentScrollView()
        {
            ParentScrollView = null;
            VisualElement parent = this.Parent as VisualElement;
            do
            {
                ParentScrollView = parent.Parent as ScrollView;

                parent = parent.Parent as VisualElement;
            } while (parent != null && ParentScrollView == null);
        }

        /// <summary>
        /// The order matters: Initialize and InitializeParentScrollView set the container and
        /// scroll view that AddListeners subscribes to, and the layout needs the container in
        /// place. Each call subscribes again, so it is balanced with OnDisappearing.
        /// </summary>
        public virtual void OnAppearing()
        {
            Initialize();
            InitializeParentScrollView();
            AddListeners();
            LayoutSuggestionsView();
        }

        public virtual void OnDisappearing()
        {
            RemoveListeners();
        }

        /// <summary>
        /// Subscribes to the base entry's native events and to this class's own Unfocused event. A
        /// change in the container's size or a scroll of the scroll view makes the list lay out
        /// again.
        /// </summary>
        protected virtual void AddListeners()
        {
            base.Completed += this.HandleSearchCompleted;
            base.Focused += this.HandleOnFieldBaseFocusChanged;
            base.Unfocused += this.HandleOnFieldBaseFocusChanged;

            this.Unfocused += this.HandleFieldUnfocused;

            this.SuggestionsListContainer.SizeChanged += this.HandleOnContainerSizeChanged;

            if (this.ParentScrollView != null)
            {
                this.ParentScrollView.Scrolled += this.HandleOnContainerSizeChanged;
            }
        }

        /// <summary>
        /// Removes the same handlers that AddListeners added, one for one.
        /// </summary>
        protected virtual void RemoveListeners()
        {
            base.Completed -= this.HandleSearchCompleted;
            base.Focused -= this.HandleOnFieldBaseFocusChanged;
            base.Unfocused -= this.HandleOnFieldBaseFocusChanged;

            this.Unfocused -= this.HandleFieldUnfocused;

            this.SuggestionsListContainer.SizeChanged -= this.HandleOnContainerSizeChanged;

            if (this.ParentScrollView != null)
            {
                this.ParentScrollView.Scrolled -= this.HandleOnContainerSizeChanged;
            }
        }

        /// <summary>
        /// Focus gain is always recorded. Focus loss is ignored while a suggestion is being
        /// touched, so the list is not cleared before the Selected callback; Unfocus resets the
        /// flag afterwards.
        /// </summary>
        private void HandleOnFieldBaseFocusChanged(object sender, FocusEventArgs e)
        {
            if (e.IsFocused || !this._isSelectingSuggestion)
                this.IsFocused = e.IsFocused;
        }

        /// <summary>
        /// Runs the completion command if allowed, then hides the list and drops focus.
        /// </summary>
        protected virtual void HandleSearchCompleted(object sender, EventArgs e)
        {
            if (SearchCompletedCommand != null && SearchCompletedCommand.CanExecute(null))
            {
                SearchCompletedCommand.Execute(null);
            }
            ClearSuggestions();
            this.Unfocus();
        }

        /// <summary>
        /// On a tap, TouchDown first sets _isSelectingSuggestion, so the native blur leaves
        /// IsFocused true. Here the text is copied, the list is hidden, SuggestionSelected is
        /// raised and the flag is reset. Then Unfocus finds the native entry already unfocused and
        /// sets IsFocused to false.
        /// </summary>
        protected virtual void HandleCellViewsSelected(ISuggestion item)
        {
            this.SelectedSuggestion = item;
            this.Text = item.Text;
            this.ClearSuggestions();
            this.SelectSuggestion(item);
            this.Unfocus();
        }

        private void HandleCellViewsTouchDown(ISuggestion item)
        {
            this._isSelectingSuggestion = true;
        }

        private void HandleCellViewsTouchCancel(ISuggestion item)
        {
            this._isSelectingSuggestion = false;
        }

        /// <summary>
        /// Hooked to this class's Unfocused event, which follows IsFocused rather than native
        /// focus.
        /// </summary>
        private void HandleFieldUnfocused(object sender, FocusEventArgs e)
        {
            this.ClearSuggestions();
        }

        private void HandleOnContainerSizeChanged(object sender, EventArgs args)
        {
            LayoutSuggestionsView();
        }

        /// <summary>
        /// Rebuilds the whole list from the source on each call. A null source leaves the current
        /// items unchanged.
        /// </summary>
        public virtual void RefreshSuggestions()
        {
            if (this.SuggestionsSource != null)
            {
                var suggestions = new List<ISuggestion>();

                foreach (var item in this.SuggestionsSource)
                {
                    var text = this.SuggestionsSourceConverter(item);
                    suggestions.Add(new Suggestion(item, text, SuggestionImage));
                }

                this._listViewData.Update(suggestions);
            }
        }

        /// <summary>
        /// The hide is posted to the main thread, so it takes effect after the caller returns
        /// rather than at once.
        /// </summary>
        public virtual void ClearSuggestions()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                this.SuggestionsIsVisible = false;
            });
        }

        /// <summary>
        /// Raises the event before clearing the touch flag.
        /// </summary>
        private void SelectSuggestion(ISuggestion suggestion)
        {
            this.SuggestionSelected(suggestion);
            this._isSelectingSuggestion = false;
        }

        /// <summary>
        /// Visibility lives on the list view itself. SuggestionsVisibilityChanged is raised only
        /// when the value actually changes.
        /// </summary>
        public bool SuggestionsIsVisible
        {
            get => this.AutoCompletionListView.IsVisible;
            set
            {
                if (this.AutoCompletionListView.IsVisible != value)
                {
                    this.AutoCompletionListView.IsVisible = value;
                    this.SuggestionsVisibilityChanged(value);
                }
            }
        }

        /// <summary>
        /// A change of the entry's Y moves the list with it.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == "Y")
            {
                this.LayoutSuggestionsView();
            }
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Clears only the text; SelectedSuggestion keeps its value.
        /// </summary>
        public void Reset()
        {
            this.Text = null;
        }
        #endregion
        ///<summary>
        /// Re-positions the suggestion container
        /// relative to this SuggestionsEntry view's bounds and X/Y position
        ///</summary>
        protected void LayoutSuggestionsView()
        {
            var xReferenceView = SuggestionsXReference ?? this;

            // Calculate X of this View relative to View (SuggestionsListContainer)
            double xPos = 0.0;

            // Nothing is laid out while the reference view has no VisualElement parent.
            var viewParent = xReferenceView.Parent as VisualElement;
            if (viewParent != null)
            {
                // X is the sum of the X of each ancestor of the reference view up to the
                // container. For example, a StackLayout at X 16 inside a Grid at X 8 gives 24.
                while (viewParent != null && viewParent != this.SuggestionsListContainer)
                {
                    xPos += viewParent.X;
                    viewParent = viewParent.Parent as VisualElement;
                }
                var width = this.SuggestionsWidth > 0 ? SuggestionsWidth : xReferenceView.Width;

                // Calculate Y of this view relative to View (SuggestionsListContainer)
                // Looping up in the View hierarchy
                // that way we don't hset the Y relative pos, when the composite (wrapped) views are being moved
                // Also we lose the potentialy wrong Y of SuggestionsListContainer
                double yPos = 0.0;
                viewParent = this.Parent as VisualElement;
                while (viewParent != null && viewParent != this.SuggestionsListContainer)
                {
                    yPos += viewParent.Y;
                    viewParent = viewParent.Parent as VisualElement;
                }


                // Bounds.Bottom is the entry's own Y plus its height within its parent, so yDelta
                // is the entry's bottom edge in container coordinates.
                double yDelta = yPos + Bounds.Bottom;
                ScrollView parentScrollView = null;

                // Check if this view is inside a ScrollView
                // if yes get it's scroll value
                viewParent = this.Parent as VisualElement;
                // This repeats the ancestor search of InitializeParentScrollView, so the current
                // scroll offset is read at layout time.
                do
                {
                    parentScrollView = viewParent.Parent as ScrollView;
                    viewParent = viewParent.Parent as VisualElement;
                } while (viewParent != null && parentScrollView == null);


                if (parentScrollView != null)
                {
                    // Subtracting ScrollY keeps the list under the entry after the content
                    // scrolls.
                    yDelta -= parentScrollView.ScrollY;
                }

                // The height is the share of the container left below the entry. With a container
                // height of 800 and a yDelta of 200, this gives 1 - 0.25 = 0.75, which is 600
                // units reaching the container's bottom. Until the container has a height, the
                // value stays 1.0.
                double heightProportional = 1.0;
                if (this.SuggestionsListContainer.Height > 0)
                {
                    heightProportional -= yDelta / this.SuggestionsListContainer.Height;
                }

                // Only the height is proportional; X, Y and width are absolute units. The bounds
                // are applied on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Using LayoutBounds in order to translate not the Top -> completely at the top 
                    // but Top -> with some delta under the provided [this] element
                    AbsoluteLayout.SetLayoutFlags(this.AutoCompletionListView, AbsoluteLayoutFlags.HeightProportional);
                    AbsoluteLayout.SetLayoutBounds(this.AutoCompletionListView, new Rectangle(xPos, yDelta, width, heightProportional));
                });
            }
        }

        /// <summary>
        /// Wraps a source item together with its display text and the shared icon. Model lets
        /// handlers of SuggestionSelected get back the original item.
        /// </summary>
        private class Suggestion : NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.ViewModels.AutocompletionWithIconDataItem
        {
            public Suggestion(object model, string text, string suggestionImage) : base(text, suggestionImage)
            {
                this.Model = model;
            }

            public object Model
            {
                get;
            }
        }
    }
}
