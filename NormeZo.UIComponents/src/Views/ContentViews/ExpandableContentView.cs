/*
 * Provides a collapsible content view that has a title. Its XAML child content is routed into
 * ExpandedContent. It exposes the title text, style, color, padding and the content padding as
 * bindable properties. Each property's change callback passes the new value on to the matching Set
 * method of the base class, so styling reaches the control through bindings or setters alike. New
 * instances start collapsed unless another initial state is passed to the constructor.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.Views.ContentViews.Internals;

namespace NormeZo.UIComponents.Views.ContentViews
{
    /// <summary>
    /// Child elements written inside the tag in XAML are assigned to ExpandedContent rather than
    /// Content.
    /// </summary>
    [ContentProperty(nameof(ExpandedContent))]
    public class ExpandableContentView : InternalExpandableContentView
    {
        #region Bindable Properties
        /// <summary>
        /// The callback fires only when the stored value actually changes. A title left at its null
        /// default never reaches SetTitle, and setting the same string again does not call it a
        /// second time.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ExpandableContentView), propertyChanged: 
                                                                (bindable, oldValue, newValue) => {
                                                                    ((ExpandableContentView)bindable).SetTitle((string)newValue);
                                                                });
        public static readonly BindableProperty TitleStyleProperty = BindableProperty.Create(nameof(TitleStyle), typeof(Style), typeof(ExpandableContentView), propertyChanged:
                                                                (bindable, oldValue, newValue) => {
                                                                    ((ExpandableContentView)bindable).SetTitleStyle((Style)newValue);
                                                                });
        /// <summary>
        /// TitleColor and TitlePadding default to the zero value of their struct. Assigning that
        /// same value leaves the callback, and so SetTitleColor, uncalled.
        /// </summary>
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(ExpandableContentView), default(Color), propertyChanged:
                                                                (bindable, oldValue, newValue) => {
                                                                    ((ExpandableContentView)bindable).SetTitleColor((Color)newValue);
                                                                });
        public static readonly BindableProperty TitlePaddingProperty = BindableProperty.Create(nameof(TitlePadding), typeof(Thickness), typeof(ExpandableContentView), default(Thickness), propertyChanged:
                                                                (bindable, oldValue, newValue) => {
                                                                    ((ExpandableContentView)bindable).SetTitlePadding((Thickness)newValue);
                                                                });
        /// <summary>
        /// The name is a literal, not nameof, so it must stay equal to the ContentPadding property
        /// name for XAML and bindings to resolve it.
        /// </summary>
        public static readonly BindableProperty ContentPaddingProperty = BindableProperty.Create("ContentPadding", typeof(Thickness), typeof(ExpandableContentView), default(Thickness), propertyChanged:
                                                                (bindable, oldValue, newValue) => {
                                                                    ((ExpandableContentView)bindable).SetContentPadding((Thickness)newValue);
                                                                });
		#endregion
        /// <summary>
        /// XAML needs this parameterless constructor, and it fixes the starting state at Collapsed.
        /// </summary>
        public ExpandableContentView() : this(ExpandableContentViewState.Collapsed)
        {
        }
        public ExpandableContentView(ExpandableContentViewState initialState) : base(initialState)
        {
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Style TitleStyle
        {
            get { return (Style)GetValue(TitleStyleProperty); }
            set { SetValue(TitleStyleProperty, value); }
        }

        public Color TitleColor
        {
            get { return (Color)GetValue(TitleColorProperty); }
            set { SetValue(TitleColorProperty, value); }
        }

        public Thickness TitlePadding
        {
            get { return (Thickness)GetValue(TitlePaddingProperty); }
            set { SetValue(TitlePaddingProperty, value); }
        }

        public Thickness ContentPadding
        {
            get { return (Thickness)GetValue(ContentPaddingProperty); }
            set { SetValue(ContentPaddingProperty, value); }
        }
    }
}
