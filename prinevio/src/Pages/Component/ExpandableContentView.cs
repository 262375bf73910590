/*
 * Wraps an InternalExpandableContentView in a Xamarin.Forms content view so pages can set its
 * title, subtitle, title visibility, padding and body from XAML or bindings. Each bindable
 * property's change callback pushes the new value into the inner view. The Expanded and Collapsed
 * events are forwarded directly to the inner view's events. Expanded subscriptions are also
 * recorded in a list so UnregisterAllHandlers can detach them in one call. Expand and Collapse
 * return the inner view's task, so callers can await it.
 */
using System;
using System.Collections.Generic;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// Child elements written inside this view in XAML are assigned to ExpandedContent, which hands
    /// them to the inner view.
    /// </summary>
    [ContentProperty(nameof(ExpandedContent))]
    public class ExpandableContentView : UIContentView
    {
        /// <summary>
        /// Created once in the constructor and set as Content; every property, event and method
        /// below reads or writes through it.
        /// </summary>
        public InternalExpandableContentView InternalContentView { get; }

        /// <summary>
        /// Each handler is attached to the inner view and also appended to _expandedHandlers, so
        /// the list mirrors what was subscribed through this wrapper. Subscribing the same handler
        /// twice adds it twice, and each removal drops one copy from both the event and the list.
        /// </summary>
        public event EventHandler Expanded
        {
            add
            {
                InternalContentView.Expanded += value;
                _expandedHandlers.Add(value);
            }
            remove
            {
                InternalContentView.Expanded -= value;
                _expandedHandlers.Remove(value);
            }
        }
        private readonly List<EventHandler> _expandedHandlers = new List<EventHandler>();

        /// <summary>
        /// Forwarded only: these handlers are not recorded, so UnregisterAllHandlers leaves them
        /// attached.
        /// </summary>
        public event EventHandler Collapsed
        {
            add => InternalContentView.Collapsed += value;
            remove => InternalContentView.Collapsed -= value;
        }

        /// <summary>
        /// The parameterless form, used when the view is created from XAML, starts expanded.
        /// </summary>
        public ExpandableContentView() : this(true) { }

        public ExpandableContentView(bool isExpanded)
        {
            InternalContentView = new InternalExpandableContentView(isExpanded);
            // Bindable property callbacks fire only when a value changes, so without this call the
            // default padding (an empty Thickness) would never reach the inner view. The defaults
            // for title visibility, title and subtitle are not pushed this way.
            InternalContentView.SetContentPadding(ContentPadding);
            Content = InternalContentView;
            // Start aligns the view to the top of its area instead of filling the parent's height.
            VerticalOptions = LayoutOptions.Start;
        }

        public View ExpandedContent
        {
            get => InternalContentView.ExpandedContent;
            set => InternalContentView.ExpandedContent = value;
        }

        /// <summary>
        /// The callback casts newValue to bool and forwards it, so the inner view hears only about
        /// changes made after construction.
        /// </summary>
        public static readonly BindableProperty DisplayTitleViewProperty
            = BindableProperty.Create(nameof(DisplayTitleView),
                                      typeof(bool),
                                      typeof(ExpandableContentView),
                                      true,
                                      BindingMode.TwoWay,
                                      propertyChanged: (bindable, oldValue, newValue)
                                          => ((ExpandableContentView)bindable).InternalContentView.SetDisplayTitleView((bool)newValue));
        public bool DisplayTitleView
        {
            get => (bool)GetValue(DisplayTitleViewProperty);
            set => SetValue(DisplayTitleViewProperty, value);
        }

        /// <summary>
        /// A null newValue is passed to SetTitle unchanged; the same pattern is used for SubTitle
        /// below.
        /// </summary>
        public static readonly BindableProperty TitleProperty
            = BindableProperty.Create(nameof(Title),
                                      typeof(string),
                                      typeof(ExpandableContentView),
                                      null,
                                      BindingMode.TwoWay,
                                      propertyChanged: (bindable, oldValue, newValue)
                                          => ((ExpandableContentView)bindable).InternalContentView.SetTitle((string)newValue));
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty SubTitleProperty
            = BindableProperty.Create(nameof(SubTitle),
                                      typeof(string),
                                      typeof(ExpandableContentView),
                                      null,
                                      BindingMode.TwoWay,
                                      propertyChanged: (bindable, oldValue, newValue)
                                          => ((ExpandableContentView)bindable).InternalContentView.SetSubTitle((string)newValue));
        public string SubTitle
        {
            get => (string)GetValue(SubTitleProperty);
            set => SetValue(SubTitleProperty, value);
        }

        public static readonly BindableProperty ContentPaddingProperty
            = BindableProperty.Create(nameof(ContentPadding),
                                      typeof(Thickness),
                                      typeof(ExpandableContentView),
                                      new Thickness(),
                                      BindingMode.TwoWay,
                                      propertyChanged: (bindable, oldValue, newValue)
                                          => ((ExpandableContentView)bindable).InternalContentView.SetContentPadding((Thickness)newValue));
        public Thickness ContentPadding
        {
            get => (Thickness)GetValue(ContentPaddingProperty);
            set => SetValue(ContentPaddingProperty, value);
        }

        /// <summary>
        /// Returns the inner view's task as is; the wrapper keeps no expanded state of its own.
        /// </summary>
        public System.Threading.Tasks.Task Expand(Boolean animated)
        {
            return InternalContentView.Expand(animated);
        }

        public System.Threading.Tasks.Task Collapse(Boolean animated)
        {
            return InternalContentView.Collapse(animated);
        }

        /// <summary>
        /// Detaches every recorded Expanded handler from the inner view and then empties the list,
        /// so later subscriptions are tracked again from empty.
        /// </summary>
        public virtual void UnregisterAllHandlers()
        {
            foreach (var eventHandler in _expandedHandlers)
            {
                InternalContentView.Expanded -= eventHandler;
            }
            _expandedHandlers.Clear();
        }
    }
}
