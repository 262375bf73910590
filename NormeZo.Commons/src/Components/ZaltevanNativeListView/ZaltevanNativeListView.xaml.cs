/*
 * A Xamarin.Forms view that does no drawing itself. It holds the list's settings as bindable
 * properties: data source, cell views, selection command, separators, header and footer,
 * side-index colours, and iOS-only scroll options. Its public methods such as ListViewScrolled,
 * ListViewScrollEnded, ScrollRequest and OnEmptyAreaClicked each raise the matching event, so code
 * on either side can talk through this object. Header and footer views are reparented to the list
 * and given their own binding context by propertyChanging callbacks. The out-of-bounds helpers
 * compare a scroll offset against the content bounds and the view's current size.
 */
using System;
using System.Windows.Input;
using NormeZo.Commons.Components.Scrollable;
using Xamarin.Forms;

namespace NormeZo.Commons.Components.ZaltevanNativeListView
{
	public class ZaltevanNativeListView : View, IListView, IScrollable
	{
		/// <summary>
		/// Raises EmptyAreaClicked; the event starts with an empty handler, so this works when
		/// nobody has subscribed.
		/// </summary>
		public void OnEmptyAreaClicked()
		{
			EmptyAreaClicked();
		}

		/// <summary>
		/// Defaults to default(Thickness), which is zero on every side.
		/// </summary>
		public Thickness Padding
		{
			get => (Thickness)GetValue(PaddingProperty);
			set => SetValue(PaddingProperty, value);
		}

		public IZaltevanNativeListViewData Data
		{
			get => (IZaltevanNativeListViewData) GetValue(DataProperty);
			set => SetValue(DataProperty, value);
		}

		public IZaltevanNativeListViewCellViews CellViews
		{
			get => (IZaltevanNativeListViewCellViews) GetValue(CellViewsProperty);
			set => SetValue(CellViewsProperty, value);
		}

		public ICommand Selected
		{
			get => (ICommand) GetValue(SelectedProperty);
			set => SetValue(SelectedProperty, value);
		}

		public bool UseDefaultSeparator
		{
			get => (bool)GetValue(UseDefaultSeparatorProperty);
			set => SetValue(UseDefaultSeparatorProperty, value);
		}

		public Color DefaultSeparatorColor
		{
			get => (Color)GetValue(DefaultSeparatorColorProperty);
			set => SetValue(DefaultSeparatorColorProperty, value);
		}

		public bool MultipleTouchEnabled
		{
			get => (bool)GetValue(MultipleTouchEnabledProperty);
			set => SetValue(MultipleTouchEnabledProperty, value);
		}

		/// <summary>
		/// Typed as object, so any value is accepted here with no type check.
		/// </summary>
		public object NativeHeaderView
		{
			get => GetValue(NativeHeaderViewProperty);
			set => SetValue(NativeHeaderViewProperty, value);
		}
		
		/// <summary>
		/// Setting this runs the HeaderViewProperty propertyChanging callback, which detaches the
		/// old view and attaches the new one to this list.
		/// </summary>
		public View HeaderView
		{
			get => (View)GetValue(HeaderViewProperty);
			set => SetValue(HeaderViewProperty, value);
		}

		/// <summary>
		/// Kept apart from the list's own BindingContext; it is pushed onto HeaderView whenever
		/// either of the two changes.
		/// </summary>
		public object HeaderViewBindingContext
		{
			get => GetValue(HeaderViewBindingContextProperty);
			set => SetValue(HeaderViewBindingContextProperty, value);
		}

		public object NativeFooterView
		{
			get => GetValue(NativeFooterViewProperty);
			set => SetValue(NativeFooterViewProperty, value);
		}

        public View FooterView
        {
            get => (View)GetValue(FooterViewProperty);
            set => SetValue(FooterViewProperty, value);
        }

        public object FooterViewBindingContext
        {
            get => GetValue(FooterViewBindingContextProperty);
            set => SetValue(FooterViewBindingContextProperty, value);
        }

        public Color SideIndexBackgroundColor
		{
			get => (Color) GetValue(SideIndexBackgroundColorProperty);
			set => SetValue(SideIndexBackgroundColorProperty, value);
		}

		public Color SideIndexTextColor
		{
			get => (Color) GetValue(SideIndexTextColorProperty);
			set => SetValue(SideIndexTextColorProperty, value);
		}

		public bool LockScroll
		{
			get => (bool) GetValue(LockScrollProperty);
			set => SetValue(LockScrollProperty, value);
		}

		public bool IosEnableStatusBarScrollToTop
		{
			get => (bool) GetValue(IosEnableStatusBarScrollToTopProperty);
			set => SetValue(IosEnableStatusBarScrollToTopProperty, value);
		}

		public bool IosEnableResizeWithKeyboard
		{
			get => (bool) GetValue(IosEnableResizeWithKeyboardProperty);
			set => SetValue(IosEnableResizeWithKeyboardProperty, value);
		}

		public bool IosEnableScrollBounces
		{
			get => (bool) GetValue(IosEnableScrollBouncesProperty);
			set => SetValue(IosEnableScrollBouncesProperty, value);
		}

		public bool IosSectionsKeptToTop
		{
			get => (bool) GetValue(IosSectionsKeptToTopProperty);
			set => SetValue(IosSectionsKeptToTopProperty, value);
		}

		/// <summary>
		/// Every event in this class is given a no-op handler up front, so raising it never needs a
		/// null check.
		/// </summary>
		public event Action<ZaltevanScrolledEventArgs> OnScrolled = e => { };

		public void ListViewScrolled(ZaltevanScrolledEventArgs args)
		{
			OnScrolled(args);
		}

		/// <summary>
		/// Unlike OnScrolled, which reports scrolling that has already happened, this carries a
		/// request to scroll, together with a flag for animation.
		/// </summary>
		public event Action<ZaltevanNativeListViewScrollType, bool> OnScrollRequested = (e, n) => { };

		public void ScrollRequest(ZaltevanNativeListViewScrollType scrollType, bool animated)
		{
			OnScrollRequested(scrollType, animated);
		}

		public event Action ScrollEnded = () => { };

		public void ListViewScrollEnded()
		{
			ScrollEnded();
		}

		/// <summary>
		/// Raised only through OnEmptyAreaClicked.
		/// </summary>
		public event Action EmptyAreaClicked = () => { };

		// iOS-only features. Since our purpose here is to keep a 1-to-1 balance between this API and iOS API
		// though, it's safe to keep them here until Xamarin Forms start supporting them on other platforms.
		public bool HasScrolledHorizontallyOutOfBounds(ZaltevanScrolledEventArgs args) 
			=> HasScrolledHorizontallyOutOfBounds(args.ScrollX, args.ScrollBounds); 
		/// <summary>
		/// The valid range for scrollX runs from scrollBounds.Left to scrollBounds.Right minus
		/// Width. For example, bounds 0..500 with Width 300 give 0..200, so scrollX of 250 or -10
		/// returns true. The result is always false off iOS, or while Width is 0 or unset
		/// (negative).
		/// </summary>
		public bool HasScrolledHorizontallyOutOfBounds(double scrollX, Rectangle scrollBounds) 
			=> Device.RuntimePlatform == Device.iOS && Width > 0
				? scrollX < scrollBounds.Left || scrollX > ((scrollBounds.Right - Width))
			   	: false;

		public bool HasScrolledVerticallyOutOfBounds(ZaltevanScrolledEventArgs args)
			=> HasScrolledVerticallyOutOfBounds(args.ScrollY, args.ScrollBounds);
		/// <summary>
		/// Same check on the vertical axis. Top 0, Bottom 1000 and Height 400 give a valid range of
		/// 0..600, so scrollY 650 returns true. The result is always false off iOS, or while Height
		/// is not positive.
		/// </summary>
		public bool HasScrolledVerticallyOutOfBounds(double scrollY, Rectangle scrollBounds) 
			=> Device.RuntimePlatform == Device.iOS && Height > 0
				? scrollY < scrollBounds.Top || scrollY > (scrollBounds.Bottom - Height)
				: false;

		/// <summary>
		/// The binding mode defaults to OneWay.
		/// </summary>
		public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(ZaltevanNativeListView), default(Thickness), BindingMode.OneWay);

		public static readonly BindableProperty DataProperty =
			BindableProperty.Create("Data", typeof(IZaltevanNativeListViewData), typeof(ZaltevanNativeListView));

		public static readonly BindableProperty CellViewsProperty =
			BindableProperty.Create("CellViews", typeof(IZaltevanNativeListViewCellViews), typeof(ZaltevanNativeListView));

		public static readonly BindableProperty SelectedProperty =
			BindableProperty.Create("Selected", typeof(ICommand), typeof(ZaltevanNativeListView));

		/// <summary>
		/// Separators are on by default, and so is multiple touch.
		/// </summary>
		public static readonly BindableProperty UseDefaultSeparatorProperty =
			BindableProperty.Create("UseDefaultSeparator", typeof(bool), typeof(ZaltevanNativeListView), true);

		public static readonly BindableProperty DefaultSeparatorColorProperty =
			BindableProperty.Create("DefaultSeparatorColor", typeof(Color), typeof(ZaltevanNativeListView), default(Color));

		public static readonly BindableProperty MultipleTouchEnabledProperty =
			BindableProperty.Create("MultipleTouchEnabled", typeof(bool), typeof(ZaltevanNativeListView), true);

		public static readonly BindableProperty NativeHeaderViewProperty =
			BindableProperty.Create("NativeHeaderView", typeof(object), typeof(ZaltevanNativeListView));

		/// <summary>
		/// propertyChanging runs before the new value is stored. The old view first loses its
		/// parent and context so it no longer points at this list. The new view then gets this list
		/// as parent and HeaderViewBindingContext as context. Because the context is read from the
		/// list, setting the view before or after its context gives the same result.
		/// </summary>
		public static readonly BindableProperty HeaderViewProperty =
			BindableProperty.Create("HeaderView", typeof(View), typeof(ZaltevanNativeListView), propertyChanging: (bindable, oldValue, newValue) =>
			{
				if (oldValue is View oldHeaderView)
				{
					oldHeaderView.Parent = null;
					oldHeaderView.BindingContext = null;
				}

				if (newValue is View newHeaderView)
				{
					var listView = (ZaltevanNativeListView) bindable;
					newHeaderView.Parent = listView;
					newHeaderView.BindingContext = listView.HeaderViewBindingContext;
				}
			});

		/// <summary>
		/// Applies newValue directly rather than reading HeaderViewBindingContext, because in
		/// propertyChanging the stored value is still the old one. If no header view is set, the
		/// value is only stored and is applied later by the HeaderView callback.
		/// </summary>
		public static readonly BindableProperty HeaderViewBindingContextProperty =
			BindableProperty.Create("HeaderViewBindingContext", typeof(object), typeof(ZaltevanNativeListView), propertyChanging: (bindable, oldValue, newValue) =>
			{
				var headerView = ((ZaltevanNativeListView)bindable).HeaderView;
				if (headerView != null)
				{
					headerView.BindingContext = newValue;
				}
			});

		public static readonly BindableProperty NativeFooterViewProperty =
			BindableProperty.Create("NativeFooterView", typeof(object), typeof(ZaltevanNativeListView));

		/// <summary>
		/// Mirrors the header logic: the old footer is detached, and the new one is parented to the
		/// list with FooterViewBindingContext.
		/// </summary>
		public static readonly BindableProperty FooterViewProperty =
			BindableProperty.Create("FooterView", typeof(View), typeof(ZaltevanNativeListView), propertyChanging: (bindable, oldValue, newValue) =>
			{
				if (oldValue is View oldFooterView)
				{
					oldFooterView.Parent = null;
					oldFooterView.BindingContext = null;
				}

				if (newValue is View newFooterView)
				{
					var listView = (ZaltevanNativeListView)bindable;
					newFooterView.Parent = listView;
					newFooterView.BindingContext = listView.FooterViewBindingContext;
				}
			});

		/// <summary>
		/// Uses newValue for the same reason as the header context: the stored value has not
		/// changed yet.
		/// </summary>
		public static readonly BindableProperty FooterViewBindingContextProperty =
			BindableProperty.Create("FooterViewBindingContext", typeof(object), typeof(ZaltevanNativeListView), propertyChanging: (bindable, oldValue, newValue) =>
			{
				var footerView = ((ZaltevanNativeListView)bindable).FooterView;
				if (footerView != null)
				{
					footerView.BindingContext = newValue;
				}
			});

		/// <summary>
		/// The side index defaults to a white background with black text.
		/// </summary>
		public static readonly BindableProperty SideIndexBackgroundColorProperty =
			BindableProperty.Create("SideIndexBackgroundColor", typeof(Color), typeof(ZaltevanNativeListView), Color.White);

		public static readonly BindableProperty SideIndexTextColorProperty =
			BindableProperty.Create("SideIndexTextColor", typeof(Color), typeof(ZaltevanNativeListView), Color.Black);

		/// <summary>
		/// Scrolling is unlocked by default.
		/// </summary>
		public static readonly BindableProperty LockScrollProperty =
			BindableProperty.Create("LockScroll", typeof(bool), typeof(ZaltevanNativeListView), false);

		/// <summary>
		/// The iOS flags default to true, except IosSectionsKeptToTop, which defaults to false.
		/// </summary>
		public static readonly BindableProperty IosEnableStatusBarScrollToTopProperty =
			BindableProperty.Create("IosEnableStatusBarScrollToTop", typeof(bool), typeof(ZaltevanNativeListView), true);

		public static readonly BindableProperty IosEnableScrollBouncesProperty =
			BindableProperty.Create("IosEnableScrollBounces", typeof(bool), typeof(ZaltevanNativeListView), true);

		public static readonly BindableProperty IosEnableResizeWithKeyboardProperty =
			BindableProperty.Create("IosEnableResizeWithKeyboard", typeof(bool), typeof(ZaltevanNativeListView), true);

		public static readonly BindableProperty IosSectionsKeptToTopProperty =
			BindableProperty.Create("IosSectionsKeptToTop", typeof(bool), typeof(ZaltevanNativeListView), false);
	}
}
