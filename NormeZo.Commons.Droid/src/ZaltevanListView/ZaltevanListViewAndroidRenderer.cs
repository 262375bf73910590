/*
 * A Xamarin.Forms renderer that backs the cross-platform list element with
 * ZaltevanListViewAndroid. OnElementChanged creates the native list once, adding header and footer
 * containers to it. For each new element it builds an adapter and a cell-operations helper, hooks
 * the list's scroll and click events, and pushes the initial padding, separators, colours and
 * header/footer views. After that, element property changes are routed to the matching Update
 * method. Events from the element's data object (full reload, visible-cell refresh, per-cell
 * insert, update, move or remove) and scroll requests arrive through handlers registered in
 * UpdateDataListener. Native scroll activity is reported back to the element as offsets that
 * include the top padding.
 */
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Widget;
using System;
using System.ComponentModel;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.Commons.Components.ZaltevanListView.Utils;
using NormeZo.Commons.Droid.Components.ZaltevanListView.Utils;
using NormeZo.Commons.Droid.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Serilog;
using ColorDrawable = Android.Graphics.Drawables.ColorDrawable;
using Drawable = Android.Graphics.Drawables.Drawable;
using View = Android.Views.View;

namespace NormeZo.Commons.Droid.Components.ZaltevanListView
{
    public class ZaltevanListViewAndroidRenderer : ViewRenderer<NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView, Utils.ZaltevanListViewAndroid>
    {
        /// <summary>
        /// A new adapter is created for each new element and is also handed to the native list and
        /// to the cell-operations helper.
        /// </summary>
        private ZaltevanListViewAndroidAdapter _controlAdapter;
        /// <summary>
        /// Performs move and remove operations on rows, optionally animated, using the list and the
        /// adapter it was built with.
        /// </summary>
        private ZaltevanListViewAndroidCellsOperations _cellsOperation;

        /// <summary>
        /// Raw Android header supplied by the element. It is remembered so it can be removed when
        /// it is replaced.
        /// </summary>
        private View _nativeHeaderView;
        /// <summary>
        /// Header slot for a Forms header view. It is added to the list when the native control is
        /// created and re-added whenever the Forms header is set.
        /// </summary>
        private ZaltevanListViewHeaderFooterContainer _headerContainer;
        private IVisualElementRenderer _headerViewRenderer;

        private View _nativeFooterView;
        private ZaltevanListViewHeaderFooterContainer _footerContainer;
        private IVisualElementRenderer _footerViewRenderer;

        private static ILogger Logger = Log.ForContext<ZaltevanListViewAndroidRenderer>();

        public ZaltevanListViewAndroidRenderer()
        {
            _controlAdapter = null;
        }

        /// <summary>
        /// Unhooks the data events first so that a data object outliving the renderer no longer
        /// calls into it. This also clears ListViewLoaded on the data. Each view renderer is
        /// disposed before its container, because DisposeHeaderViewRenderer and
        /// DisposeFooterViewRenderer detach the renderer from the container only while the
        /// container still exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Element != null && Element.Data != null)
            {
                UpdateDataListener(Element.Data, null);
            }

            // Header view
            DisposeHeaderViewRenderer();
            DisposeHeaderContainer();

            // Footer view
            DisposeFooterViewRenderer();
            DisposeFooterContainer();

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView> e)
        {
            base.OnElementChanged(e);

            if (Element == null)
            {
                return;
            }

            if (Control == null)
            {
                // The native list and both containers are created only the first time, and later
                // element changes reuse them.
                SetNativeControl(new ZaltevanListViewAndroid(Context));

                _headerContainer = new ZaltevanListViewHeaderFooterContainer(Context);
                Control.AddHeaderView(_headerContainer);

                _footerContainer = new ZaltevanListViewHeaderFooterContainer(Context);
                Control.AddFooterView(_footerContainer);
            }

            if (e.OldElement != null)
            {
                // Handlers are removed from the old element and from the list so that they are not
                // attached twice when they are added again for the new element.
                UpdateDataListener(e.OldElement.Data, null);
                e.OldElement.OnScrollRequested -= HandleOnScrollRequested;
                Control.Scroll -= HandleOnListViewScrolled;
                Control.ItemClick -= HandleOnItemClicked;
                Control.ScrollStateChanged -= HandleOnScrollEnded;
            }

            if (e.NewElement != null)
            {
                _controlAdapter = new ZaltevanListViewAndroidAdapter(Context as Android.App.Activity, e.NewElement);
                // The native list's Adapter setter also reads the side index labels when the
                // adapter provides them.
                Control.Adapter = _controlAdapter;

                _cellsOperation = new ZaltevanListViewAndroidCellsOperations(Control, _controlAdapter);

                Control.Scroll += HandleOnListViewScrolled;
                Control.ItemClick += HandleOnItemClicked;
                Control.ScrollStateChanged += HandleOnScrollEnded;

                InitializeStandardListView(e.NewElement);
            }

            // Applied on every element change so the native lock matches the element's current
            // LockScroll value.
            HandleScrollLock(Element.LockScroll);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.PaddingProperty.PropertyName))
            {
                UpdatePadding(Element.Padding);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.DataProperty.PropertyName))
            {
                // The listeners move from the data the adapter currently holds to the new data
                // before the adapter is switched, so the old data stops raising events here.
                UpdateDataListener(_controlAdapter.Data, Element.Data);
                _controlAdapter.Data = Element.Data;
                _controlAdapter.NotifyDataSetChanged();
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.CellViewsProperty.PropertyName))
            {
                _controlAdapter.CellViews = Element.CellViews;
                // Rebuilds the on-screen rows so they pick up the new cell views, without changing
                // the data.
                Control.InvalidateViews();
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.UseDefaultSeparatorProperty.PropertyName) ||
                     e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.DefaultSeparatorColorProperty.PropertyName))
            {
                UpdateSeparators(Element.UseDefaultSeparator, Element.DefaultSeparatorColor);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.MultipleTouchEnabledProperty.PropertyName))
            {
                UpdateMultipleTouchEnabled(Element.MultipleTouchEnabled);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.NativeHeaderViewProperty.PropertyName))
            {
                UpdateNativeHeaderView(Element.NativeHeaderView);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.HeaderViewProperty.PropertyName))
            {
                UpdateHeaderView(Element.HeaderView);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.NativeFooterViewProperty.PropertyName))
            {
                UpdateNativeFooterView(Element.NativeFooterView);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.FooterViewProperty.PropertyName))
            {
                UpdateFooterView(Element.FooterView);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.SideIndexBackgroundColorProperty.PropertyName) ||
                     e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.SideIndexTextColorProperty.PropertyName))
            {
                UpdateSideIndexColors(Element.SideIndexBackgroundColor, Element.SideIndexTextColor);
            }
            else if (e.PropertyName.Equals(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView.LockScrollProperty.PropertyName))
            {
                HandleScrollLock(Element.LockScroll);
            }
        }

        private void InitializeStandardListView(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView zaltevanListView)
        {
            // With clipping off, rows scroll through the padding area instead of being cut off at
            // its edge.
            Control.SetClipToPadding(false);
            // Passing null as the old data only subscribes. If the element has no data, neither
            // data events nor scroll requests get hooked here.
            UpdateDataListener(null, zaltevanListView.Data);
            UpdatePadding(zaltevanListView.Padding);
            UpdateSeparators(zaltevanListView.UseDefaultSeparator, zaltevanListView.DefaultSeparatorColor);
            UpdateMultipleTouchEnabled(zaltevanListView.MultipleTouchEnabled);
            UpdateSideIndexColors(zaltevanListView.SideIndexBackgroundColor, zaltevanListView.SideIndexTextColor);

            // A native header takes precedence, and the Forms header is applied only when there is
            // none. The footer works the same way.
            if (zaltevanListView.NativeHeaderView != null)
            {
                UpdateNativeHeaderView(zaltevanListView.NativeHeaderView);
            }
            else
            {
                UpdateHeaderView(zaltevanListView.HeaderView);
            }

            if (zaltevanListView.NativeFooterView != null)
            {
                UpdateNativeFooterView(zaltevanListView.NativeFooterView);
            }
            else
            {
                UpdateFooterView(zaltevanListView.FooterView);
            }
        }

        private void UpdatePadding(Thickness padding)
        {
            Android.Content.Res.Resources resources = Context.Resources;

            // Padding arrives in dp and is converted to pixels, then truncated by the int casts.
            // For example, 8.5 dp at density 2.0 gives 17 px, while 8.3 dp gives 16.6 px, which
            // becomes 16.
            float paddingLeftInPixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Left, resources.DisplayMetrics);
            float paddingTopInPixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Top, resources.DisplayMetrics);
            float paddingRightInPixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Right, resources.DisplayMetrics);
            float paddingBottomInPixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Bottom, resources.DisplayMetrics);

            Control.SetPadding((int)paddingLeftInPixels, (int)paddingTopInPixels, (int)paddingRightInPixels, (int)paddingBottomInPixels);
        }

        private void UpdateDataListener(IZaltevanListViewData oldData, IZaltevanListViewData newData)
        {
            if (oldData != null)
            {
                oldData.OnAllDataHasChanged -= HandleOnAllDataHasChanged;
                oldData.OnRefreshAllCellsVisibleRequested -= HandleOnRefreshAllCellsVisibleRequested;
                oldData.OnCellItemOperationRequested -= HandleOnCellItemOperationRequested;
                // Scroll requests are subscribed and unsubscribed together with the data, so they
                // are only handled while the element has data.
                Element.OnScrollRequested -= HandleOnScrollRequested;

                if (oldData is IZaltevanListViewDataWithLoadingInfo)
                {
                    (oldData as IZaltevanListViewDataWithLoadingInfo).ListViewLoaded = false;
                }
            }

            if (newData != null)
            {
                newData.OnAllDataHasChanged += HandleOnAllDataHasChanged;
                newData.OnRefreshAllCellsVisibleRequested += HandleOnRefreshAllCellsVisibleRequested;
                newData.OnCellItemOperationRequested += HandleOnCellItemOperationRequested;
                Element.OnScrollRequested += HandleOnScrollRequested;

                if (newData is IZaltevanListViewDataWithLoadingInfo)
                {
                    (newData as IZaltevanListViewDataWithLoadingInfo).ListViewLoaded = true;
                }
            }
        }

        private void UpdateSeparators(bool useDefaultSeparator, Xamarin.Forms.Color defaultSeparatorColor)
        {
            if (useDefaultSeparator)
            {
                // A colour equal to default(Color) falls back to the theme's divider drawable,
                // which is read through the divider attribute. The TypedArray is recycled after
                // the read.
                if (defaultSeparatorColor.Equals(default(Xamarin.Forms.Color)))
                {
                    int[] attrs = { Resource.Attribute.divider };
                    Android.Content.Res.TypedArray ta = Control.Context.ObtainStyledAttributes(attrs);
                    Drawable divider = ta.GetDrawable(0);

                    Control.Divider = divider;
                    ta.Recycle();
                }
                else
                {
                    Control.Divider = new ColorDrawable(defaultSeparatorColor.ToAndroid());
                }

                // The divider is 1 dp high, converted to whole pixels; for example, density 2.625
                // gives 2 px.
                Control.DividerHeight = (int)(Android.Content.Res.Resources.System.DisplayMetrics.Density * 1);
            }
            else
            {
                Control.Divider = null;
            }
        }

        private void UpdateMultipleTouchEnabled(bool multipleTouchEnabled)
        {
            // When enabled, touches that start on different rows are dispatched to those rows
            // independently, allowing several touches at once.
            Control.MotionEventSplittingEnabled = multipleTouchEnabled;
        }

        private void UpdateSideIndexColors(Xamarin.Forms.Color backgroundColor, Xamarin.Forms.Color textColor)
        {
            Control.SideIndexBackgroundColor = backgroundColor.ToAndroid();
            Control.SideIndexTextColor = textColor.ToAndroid();
        }

        /// <summary>
        /// Any object that is not an Android View clears the native header without adding a
        /// replacement.
        /// </summary>
        private void UpdateNativeHeaderView(object nativeHeaderView)
        {
            // If it's previously set, remove it
            if (_nativeHeaderView != null)
            {
                Control.RemoveHeaderView(_nativeHeaderView);
                _nativeHeaderView = null;
            }

            var headerView = nativeHeaderView as View;

            if (headerView != null)
            {
                _nativeHeaderView = headerView;

                Control.AddHeaderView(headerView);
            }
        }

        private void UpdateHeaderView(Xamarin.Forms.View headerView)
        {
            // The container is always taken out first and is put back only for a non-null view, so
            // a null header leaves no empty container in the list.
            if (_headerContainer != null)
            {
                Control.RemoveHeaderView(_headerContainer);
            }

            if (headerView != null)
            {
                DisposeHeaderViewRenderer();

                // A new renderer is created for the Forms view, handed to the container, and
                // registered with the platform for that view.
                _headerViewRenderer = Platform.CreateRenderer(headerView);

                if (_headerContainer != null)
                    _headerContainer.ChildRenderer = _headerViewRenderer;

                Platform.SetRenderer(headerView, _headerViewRenderer);

                // AddHeaderView appends, so the container ends up after any header that is already
                // in the list.
                Control.AddHeaderView(_headerContainer);
            }
        }

        private void DisposeHeaderViewRenderer()
        {
            if (_headerViewRenderer != null)
            {
                if (_headerContainer != null)
                {
                    _headerContainer.ChildRenderer = null;
                }

                // The renderer's child views are removed from its ViewGroup before the renderer is
                // disposed.
                _headerViewRenderer.ViewGroup.RemoveAllViews();
                _headerViewRenderer.Dispose();
                _headerViewRenderer = null;
            }
        }

        private void DisposeHeaderContainer()
        {
            if (_headerContainer != null)
            {
                _headerContainer.Dispose();
                _headerContainer = null;
            }
        }

        /// <summary>
        /// Mirrors UpdateNativeHeaderView for the footer.
        /// </summary>
        private void UpdateNativeFooterView(object nativeFooterView)
        {
            // If it's previously set, remove it
            if (_nativeFooterView != null)
            {
                Control.RemoveFooterView(_nativeFooterView);
                _nativeFooterView = null;
            }

            var footerView = nativeFooterView as View;

            if (footerView != null)
            {
                _nativeFooterView = footerView;

                Control.AddFooterView(footerView);
            }
        }

        /// <summary>
        /// Mirrors UpdateHeaderView for the footer container.
        /// </summary>
        private void UpdateFooterView(Xamarin.Forms.View footerView)
        {
            if (_footerContainer != null)
            {
                Control.RemoveFooterView(_footerContainer);
            }

            if (footerView != null)
            {
                DisposeFooterViewRenderer();

                _footerViewRenderer = Platform.CreateRenderer(footerView);

                if (_footerContainer != null)
                    _footerContainer.ChildRenderer = _footerViewRenderer;

                Platform.SetRenderer(footerView, _footerViewRenderer);

                Control.AddFooterView(_footerContainer);
            }
        }

        private void DisposeFooterViewRenderer()
        {
            if (_footerViewRenderer != null)
            {
                if (_footerContainer != null)
                {
                    _footerContainer.ChildRenderer = null;
                }

                _footerViewRenderer.ViewGroup.RemoveAllViews();
                _footerViewRenderer.Dispose();
                _footerViewRenderer = null;
            }
        }

        private void DisposeFooterContainer()
        {
            if (_footerContainer != null)
            {
                _footerContainer.Dispose();
                _footerContainer = null;
            }
        }

        /// <summary>
        /// Maps a section and row to a position in the native list, where each section occupies one
        /// title row followed by its items. For example, with sections of 3 and 2 items, section 1
        /// row 1 gives (1 + 3) + (1 + 1) = 6, plus the list's header views. With no sections, or
        /// with sectionNumber -1, the row number is used as is. With no data, the result is only
        /// the header count.
        /// </summary>
        private int GetItemPositionInList(int sectionNumber, int itemNumberInSection)
        {
            int itemPositionInList = 0;

            if (Element.Data != null)
            {
                if (Element.Data.Sections() == null || Element.Data.Sections().Count == 0 || sectionNumber == -1)
                {
                    itemPositionInList = itemNumberInSection;
                }
                else
                {
                    for (int i = 0; i < Element.Data.Sections().Count; i++)
                    {
                        if (i == sectionNumber)
                        {
                            itemPositionInList += 1 + itemNumberInSection;
                            break;
                        }

                        itemPositionInList += 1 + Element.Data.ItemsInSection(i).Count;
                    }
                }
            }

            return itemPositionInList + Control.HeaderViewsCount;
        }

        /// <summary>
        /// The inverse offset: it removes the header views to give an index into the adapter.
        /// </summary>
        private int GetItemPositionInAdapter(int positionInList)
        {
            return positionInList - Control.HeaderViewsCount;
        }

        private void HandleOnAllDataHasChanged()
        {
            if (Element == null)
            {
                // Avoid leak, because the Xamarin ListView has a void pointer to avoid exposing the underlying controls
                return;
            }

            // The first visible row and its top edge are captured before the adapter is
            // reassigned, because reassignment resets the list's scroll position.
            int firstVisiblePosition = Control.FirstVisiblePosition;
            View firstViewOnSceen = Control.GetChildAt(0);

            _controlAdapter.Data = Element.Data;
            // Reassigning the adapter also makes the native list re-read its side index labels.
            Control.Adapter = _controlAdapter;

            // Save ListView view state position (list scroll position)
            if (firstViewOnSceen != null)
                Control.SetSelectionFromTop(firstVisiblePosition, firstViewOnSceen.Top - Control.PaddingTop);

            _controlAdapter.NotifyDataSetChanged();
        }

        private void HandleOnRefreshAllCellsVisibleRequested()
        {
            if (Element == null)
            {
                // Avoid leak, because the Xamarin ListView has a void pointer to avoid exposing the underlying controls
                return;
            }

            // Limits the range to data rows currently on screen. firstVisible skips the list's
            // header views, and lastVisible equals LastVisiblePosition capped at the last adapter
            // row. For example, with 1 header, first 0, last 9 and 5 items, rows 1 to 5 are
            // refreshed.
            int firstVisible = Math.Max(Control.FirstVisiblePosition, Control.HeaderViewsCount);
            int lastVisible = Math.Min(firstVisible + (Control.LastVisiblePosition - firstVisible), _controlAdapter.Count + Control.HeaderViewsCount - 1);

            for (int currentVisible = firstVisible; currentVisible <= lastVisible; currentVisible++)
            {
                // Passing the existing child as the convert view rebinds that row in place. The
                // child index is the list position minus FirstVisiblePosition.
                _controlAdapter.GetView(GetItemPositionInAdapter(currentVisible),
                    Control.GetChildAt(currentVisible - Control.FirstVisiblePosition),
                    Control);
            }
        }

        private void HandleOnCellItemOperationRequested(ZaltevanListViewCellItemOperation itemOperation, bool animated)
        {
            if (Element == null)
            {
                // Avoid leak, because the Xamarin ListView has a void pointer to avoid exposing the underlying controls
                return;
            }

            int itemPositionInList = GetItemPositionInList(itemOperation.Section, itemOperation.Row);
            View view = null;

            // For a remove, no row view is looked up, and view stays null.
            if (itemOperation.OperationType != ZaltevanListViewCellItemOperationType.REMOVE)
            {
                view = Control.GetChildAt(itemPositionInList - Control.FirstVisiblePosition);
            }

            switch (itemOperation.OperationType)
            {
                case ZaltevanListViewCellItemOperationType.INSERT:
                case ZaltevanListViewCellItemOperationType.UPDATE:
                    // A row is rebound only when the adapter accepts the operation and the row is
                    // currently on screen. Rows off screen are bound when they scroll into view.
                    if (_controlAdapter.DoOperation(itemOperation))
                    {
                        if (itemPositionInList >= Control.FirstVisiblePosition &&
                            itemPositionInList <= Control.LastVisiblePosition)
                        {
                            _controlAdapter.GetView(GetItemPositionInAdapter(itemPositionInList), view, Control);
                        }
                    }
                    break;

                case ZaltevanListViewCellItemOperationType.MOVE:
                case ZaltevanListViewCellItemOperationType.REMOVE:
                    // Move and remove are handed to the cell-operations helper along with the
                    // animation flag.
                    _cellsOperation.MoveCellsPosition(itemOperation, animated);

                    // Android remove doesn't refresh the listview on older versions
                    // https://code.google.com/p/android/issues/detail?id=63570
                    if (Build.VERSION.SdkInt <= Android.OS.BuildVersionCodes.JellyBeanMr1)
                    {
                        HandleOnRefreshAllCellsVisibleRequested();
                    }
                    break;
            }
        }

        /// <summary>
        /// Set from scroll-state changes. Scroll events are forwarded only while this state is
        /// TouchScroll or Fling.
        /// </summary>
        private Android.Widget.ScrollState LastScrollState { get; set; }

        private void HandleOnListViewScrolled(object sender, AbsListView.ScrollEventArgs e)
        {
            if (LastScrollState == Android.Widget.ScrollState.TouchScroll ||
                    LastScrollState == Android.Widget.ScrollState.Fling)
            {
                if (Element != null && Control != null)
                {
                    Element.ListViewScrolled(new ListScrolledEventArgs(
                        Control.HorizontalScrollOffset(), GetFixedVerticalScrollOffset()));
                }
                else
                {
                    Logger.Debug("view scroll abort because Element and/or Control is null");
                }
            }
        }

        private void HandleOnScrollEnded(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            // The state is stored before the Idle check so that HandleOnListViewScrolled sees the
            // latest state.
            LastScrollState = e.ScrollState;

            if (e.ScrollState == Android.Widget.ScrollState.Idle)
            {
                if (Element != null && Control != null)
                {
                    Element.ListViewScrollEnded(new ListScrolledEventArgs(
                        Control.HorizontalScrollOffset(), GetFixedVerticalScrollOffset()));

                } else {
                    Logger.Debug("scroll ended abort because Element and/or Control is null");
                }
            }
        }

        /// <summary>
        /// Returns the vertical offset including the element's top padding. When the first child
        /// sits below the top edge (Top &gt; 0), the padding is converted to pixels, added to the
        /// scroll offset, and the child's top is subtracted before the result is converted back.
        /// Otherwise the padding is added directly to the scroll offset.
        /// </summary>
        private double GetFixedVerticalScrollOffset()
        {
            if (Control.ChildCount > 0 && Control.GetChildAt(0).Top > 0)
            {
                // When the listview's height is smaller than needed to show all itens we have to concatenate the visible area and
                // the hidden area in the cells - to be consistent with UWP and iOS

                double paddingInPixels = PlatformUtils.ConvertValueFromDensityToPixels(Element.Padding.Top);
                double verticalScrollOffsetInPixels = PlatformUtils.ConvertValueFromDensityToPixels(Control.VerticalScrollOffset());

                double offset = (verticalScrollOffsetInPixels + paddingInPixels) - Control.GetChildAt(0).Top;

                return PlatformUtils.ConvertValueFromPixelsToDensity((float)offset);
            }

            return Control.VerticalScrollOffset() + Element.Padding.Top;
        }

        private void HandleOnItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The list position is shifted by the header count into an adapter index. When the
            // adapter returns null, the Selected command is not executed.
            object clickedItem = _controlAdapter.GetClickableItemAtPosition(e.Position - Control.HeaderViewsCount);

            if (clickedItem != null && Element.Selected != null)
            {
                Element.Selected.Execute(clickedItem);
            }
        }

        private void HandleOnScrollRequested(ZaltevanListViewScrollType scrollType, bool animated)
        {
            if (Element == null)
            {
                //Avoid leak, because the Xamarin ListView has a void pointer to avoid exposing the underlying controls
                return;
            }

            // Only scrolling to the top is handled, and other scroll types are ignored.
            switch (scrollType)
            {
                case ZaltevanListViewScrollType.SCROLL_TO_TOP:
                    if (animated)
                    {
                        // The smooth scroll is posted to the list's message queue, so it runs on a
                        // later pass of the UI thread. The non-animated path jumps immediately.
                        Control.Post(() => Control.SmoothScrollToPositionFromTop(0, 0));
                    }
                    else
                    {
                        Control.SetSelectionFromTop(0, 0);
                    }
                    break;
            }
        }

        private void HandleScrollLock(bool lockScroll)
        {
            // Control can be null here; in that case the lock is not applied.
            if (Control != null)
            {
                Control.ScrollLocked = lockScroll;
            }
        }
    }
}
