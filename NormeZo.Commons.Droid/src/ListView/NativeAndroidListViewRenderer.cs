/*
 * Binds a ZaltevanListView element to a native Android list view. When the element changes, it
 * picks or creates the native control, adds an optional header, installs the adapter and a
 * cell-operations helper, and moves event subscriptions from the old element to the new one.
 * Element events then drive the adapter: a data-source swap rebuilds it while keeping the scroll
 * position, and item operations either rebind single rows or animate inserts and deletes. Scroll
 * and click events flow back to the element. Positions are converted between element coordinates
 * (section, row), list coordinates that count header views, and adapter coordinates that do not.
 */
using Android.Views;
using Serilog;
using System.ComponentModel;
using NormeZo.Commons.Components.ListView;
using NormeZo.Commons.Components.ListView.Utils;
using NormeZo.Commons.Droid.Components.ListView.Utils;
using NormeZo.Commons.Droid.Scheduling;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using System;
using Android.App;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace NormeZo.Commons.Droid.Components.ListView
{
    [System.Obsolete("Use ZaltevanListViewAndroidRenderer in NormeZo.Commons.Droid.Components.ZaltevanListView")]
    public class NativeAndroidListViewRenderer : ViewRenderer<ZaltevanListView, AndroidZaltevanListView>
    {
        #region Control/Adapter

        /// <summary>
        /// Recreated for each new element; the event handlers use it only after OnElementChanged
        /// has run.
        /// </summary>
        private NativeAndroidListViewAdapter _controlAdapter;
        private AndroidCellsOperations _cellsOperation;

        /// <summary>
        /// Held as object; it is null when the cell views supply no header or after the header is
        /// removed.
        /// </summary>
        private object _headerView;

        public NativeAndroidListViewRenderer()
        {
            _controlAdapter = null;
        }

        /// <summary>
        /// Virtual, so a subclass can return a derived adapter; it is called once per new element.
        /// </summary>
        public virtual NativeAndroidListViewAdapter CreateAdapter(ZaltevanListView e)
        {
            return new NativeAndroidListViewAdapter(Context as Activity, e, Control);
        }

        #endregion

        #region Events

        protected override void OnElementChanged(ElementChangedEventArgs<ZaltevanListView> e)
        {
            base.OnElementChanged(e);

            if (Element == null) return;

            // create control
            if (Control == null)
            {
                // Reuses the list view the element already holds; the `as` cast yields null if
                // that view is not an AndroidZaltevanListView.
                if (Element.ListView != null)
                    SetNativeControl(Element.ListView as AndroidZaltevanListView);
                else
                    SetNativeControl(new AndroidZaltevanListView(Context));
            }

            // remove old events
            if (e.OldElement != null)
            {
                // trigger
                e.OldElement.OnDataSourceHasChanged -= HandleOnDataSourceHasChanged;
                e.OldElement.OnRefreshAllItemsVisibleRequested -= HandleOnRefreshAllItemsVisibleRequested;
                e.OldElement.OnItemOperationRequested -= HandleItemOperationRequested;
                e.OldElement.OnScrollToTopRequested -= HandleOnScrollToTopRequested;
                e.OldElement.OnHeaderDisplayRequested -= HandleOnHeaderDisplayRequested;
                e.OldElement.OnHeaderRemovalRequested -= HandleOnHeaderRemovalRequested;

                // unsubscribe
                Control.Scroll -= HandleOnListViewScrolled;
                Control.ItemClick -= HandleOnItemClicked;
            }

            // set new data source
            if (e.NewElement != null)
            {
                // add header view
                AddHeaderView();

                _controlAdapter = CreateAdapter(e.NewElement);
                Control.Adapter = _controlAdapter;
                // Turning clipping off lets rows draw into the padding area set by UpdatePadding.
                Control.SetClipToPadding(false);
                _cellsOperation = new AndroidCellsOperations(Control, _controlAdapter);

                // trigger
                e.NewElement.OnDataSourceHasChanged += HandleOnDataSourceHasChanged;
                e.NewElement.OnRefreshAllItemsVisibleRequested += HandleOnRefreshAllItemsVisibleRequested;
                e.NewElement.OnItemOperationRequested += HandleItemOperationRequested;
                e.NewElement.OnScrollToTopRequested += HandleOnScrollToTopRequested;
                e.NewElement.OnHeaderDisplayRequested += HandleOnHeaderDisplayRequested;
                e.NewElement.OnHeaderRemovalRequested += HandleOnHeaderRemovalRequested;

                // subscribe
                Control.Scroll += HandleOnListViewScrolled;
                Control.ItemClick += HandleOnItemClicked;

                UpdatePadding(Element.Padding);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only padding changes are handled here; all other properties go to the base renderer
            // alone.
            if (e.PropertyName.Equals(ZaltevanListView.PaddingProperty.PropertyName))
            {
                UpdatePadding(Element.Padding);
            }
        }

        private void AddHeaderView()
        {
            _headerView = Element.CellViews.AndroidGetHeaderView();

            if (_headerView != null)
            {
                var headerView = (View)_headerView;
                // The header starts invisible and becomes visible only through
                // HandleOnHeaderDisplayRequested.
                headerView.Visibility = ViewStates.Invisible;
                // The guard keeps a second header from being added when the control already has
                // one.
                if (Control.HeaderViewsCount == 0)
                {
                    Control.AddHeaderView(headerView);
                }
            }
        }

        private void HandleOnDataSourceHasChanged()
        {
            if (Element == null) return;

            // The first visible position and the pixel top of its row are saved because
            // reassigning the adapter resets the scroll.
            int index = Control.FirstVisiblePosition;
            View v = Control.GetChildAt(0);
            int top = (v == null) ? 0 : (v.Top);
            _controlAdapter.DataSource = Element.DataSource;
            Control.Adapter = _controlAdapter;
            // Subtracting the top padding turns the saved child top into an offset from the padded
            // content edge. Example: a child top of 40 with 16 px padding is restored with an
            // offset of 24.
            Control.SetSelectionFromTop(index, top - Control.PaddingTop); 


            _controlAdapter.NotifyDataSetChanged();
        }

        private void HandleOnRefreshAllItemsVisibleRequested()
        {
            if (Element == null) return;

            // Header rows are skipped, so the loop starts at the first adapter row.
            int firstVisibleItem = Control.FirstVisiblePosition;
            if (firstVisibleItem < Control.HeaderViewsCount)
            {
                firstVisibleItem = Control.HeaderViewsCount;
            }
            // This works out to LastVisiblePosition, which is then clamped to the adapter count.
            int lastItem = firstVisibleItem + (Control.LastVisiblePosition - firstVisibleItem);

            if (lastItem > _controlAdapter.Count)
            {
                lastItem = _controlAdapter.Count;
            }

            for (var i = firstVisibleItem; i <= lastItem; i++)
            {
                // Rebinds each visible row in place by passing its current child as convertView;
                // the child index is the list position minus FirstVisiblePosition.
                _controlAdapter.GetView(GetItemPositionInAdapter(i), Control.GetChildAt(i - Control.FirstVisiblePosition), Control);
            }
        }

        private void HandleItemOperationRequested(CellItemOperation itemOperation, bool animated)
        {
            if (Element == null) return;

            // The list position includes header rows. Example: with one header and two items in
            // section 0, section 1 row 0 maps to 4 + 1 = 5.
            int itemPositionInList = GetItemPositionInList(itemOperation.Section, itemOperation.Row);

            // get cell view
            View cellAffectedByOperation = null;
            if (itemOperation.OperationType != CellItemOperationType.Insert)
            {
                // The child is null when the row is off screen; Swap and Update rebind only rows
                // inside the visible range.
                cellAffectedByOperation = Control.GetChildAt(itemPositionInList - Control.FirstVisiblePosition);
            }

            switch (itemOperation.OperationType)
            {
                // Swap changes no data here; it only redraws the row from the adapter's current
                // item.
                case CellItemOperationType.Swap:
                    if (itemPositionInList >= Control.FirstVisiblePosition && itemPositionInList <= Control.LastVisiblePosition)
                    {
                        _controlAdapter.GetView(GetItemPositionInAdapter(itemPositionInList), cellAffectedByOperation, Control);
                    }
                    break;

                case CellItemOperationType.Update:
                    _controlAdapter.UpdateItem(itemOperation.Item, itemOperation.Section, itemOperation.Row);

                    if (itemPositionInList >= Control.FirstVisiblePosition && itemPositionInList <= Control.LastVisiblePosition)
                    {
                        _controlAdapter.GetView(GetItemPositionInAdapter(itemPositionInList), cellAffectedByOperation, Control);
                    }
                    break;

                case CellItemOperationType.Insert:
                case CellItemOperationType.Delete:
                    // Inserts and deletes go through AndroidCellsOperations, which changes the
                    // data, notifies the list and optionally animates the rows.
                    _cellsOperation.MoveCellsPosition(itemOperation, animated);

                    //WORKAROUND 
                    if ((int)Android.OS.Build.VERSION.SdkInt <= 17)
                    {
						HandleOnRefreshAllItemsVisibleRequested();
                    }
                    break;
            }
        }

        private void HandleOnScrollToTopRequested(bool animated)
        {
            if (Element == null) return;

            if (animated)
            {
                // Posting defers the smooth scroll until work already queued for the view on the
                // UI thread has run.
                Control.Post(() => Control.SmoothScrollToPositionFromTop(0, 0));
            }
            else
            {
                Control.SetSelectionFromTop(0, 0);
            }
        }

        private void HandleOnHeaderDisplayRequested()
        {
            if (_headerView != null)
            {
                ((View)_headerView).Visibility = ViewStates.Visible;
            }
        }

        private void HandleOnHeaderRemovalRequested()
        {
            if (_headerView != null)
            {
                // After removal the field is null, so later display or removal requests do
                // nothing.
                Control.RemoveHeaderView((View)_headerView);
                _headerView = null;
            }
        }

        private void HandleOnListViewScrolled(object sender, AbsListView.ScrollEventArgs e)
        {
            // Forwards the control's current scroll offsets to the element on every scroll event.
            Element.ListViewScrolled(new ListScrolledEventArgs(Control.HorizontalScrollOffset(), Control.VerticalScrollOffset()));
        }

        private void HandleOnItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Click positions count header rows, so subtracting them gives adapter positions; a
            // header click turns negative and returns null.
            object item = _controlAdapter.GetClickableItemAtPosition(e.Position - Control.HeaderViewsCount);
            if (item != null)
            {
                Element.ListItemSelected(item);
            }
        }

        #endregion

        #region Position conversion

        /// <summary>
        /// Convert a position (in a flat list of cell views) in his representation in the ListView
        /// </summary>
        /// <returns>The item position in list.</returns>
        /// <param name="sectionNumber">Section number.</param>
        /// <param name="itemNumberInSection">Item number in section.</param>
        private int GetItemPositionInList(int sectionNumber, int itemNumberInSection)
        {
            int itemNumberInList = 0;

            // Without sections, or when the section is -1, the row index is already the flat
            // index.
            if (Element.DataSource.Sections() == null || Element.DataSource.Sections().Count == 0 || sectionNumber == -1)
            {
                itemNumberInList = itemNumberInSection;
            }
            else
            {
                // Each earlier section adds its title row plus its items, and the target section
                // adds its title row plus the row index. Example: section 0 with 2 items and
                // target section 1 row 0 gives 3 + 1 = 4, before the header count is added.
                for (int i = 0; i < Element.DataSource.Sections().Count; i++)
                {
                    if (i == sectionNumber)
                    {
                        itemNumberInList += 1 + itemNumberInSection;
                        break;
                    }

                    itemNumberInList += 1 + Element.DataSource.ItemsInSection(i).Count;
                }
            }

            return itemNumberInList + Control.HeaderViewsCount;
        }

        /// <summary>
        /// Convert a position (in the visible list view scope) in the real position
        /// </summary>
        /// <returns>The item position in adapter.</returns>
        /// <param name="positionInList">Position in list.</param>
        private int GetItemPositionInAdapter(int positionInList)
        {
            return positionInList - Control.HeaderViewsCount;
        }

        #endregion

        #region Padding

		private void UpdatePadding(Xamarin.Forms.Thickness padding)
		{
            var box = Context.Resources;
            // Converts dip to pixels using the screen density; 16 dip at density 2.0 gives 32 px,
            // and the int casts below drop any fraction.
            float leftPadding = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Left, box.DisplayMetrics);
            float topPadding = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Top, box.DisplayMetrics);
            float rightPadding = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Right, box.DisplayMetrics);
            float bottomPadding = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)padding.Bottom, box.DisplayMetrics);

            Control.SetPadding((int)leftPadding, (int)topPadding, (int)rightPadding, (int)bottomPadding);
        }

        #endregion
    }
}
