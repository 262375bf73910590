/*
 * Applies an insert or delete to the adapter and, when animated, makes rows slide from their old
 * places to their new ones. Before the change it records each visible row's top under its adapter
 * id in a shared CellsDataOperations. After notifying the adapter, it registers a one-shot
 * pre-draw listener that compares those tops with the new layout. Only the latest listener stays
 * registered, because a pending one is removed before a new one is added.
 */
using System;
using Android.Util;
using Android.Views;
using Android.Widget;
using NormeZo.Commons.Components.ListView.Utils;

namespace NormeZo.Commons.Droid.Components.ListView.Utils
{
    [System.Obsolete("Use ZaltevanListViewAndroidCellsOperations in NormeZo.Commons.Droid.Components.ZaltevanListView.Utils")]
    public class AndroidCellsOperations
    {
        #region Fields

        private Android.Widget.ListView _listView;
        private ICustomDataSourceItemOperations _customDataSourceItemOperations;
        /// <summary>
        /// Shared with the pre-draw listener, which reads this snapshot and then resets it.
        /// </summary>
        private CellsDataOperations _cellsDataOperations;
        private ListViewPreDrawListener _listViewPreDrawListener;

        #endregion

        #region Constructor

        public AndroidCellsOperations(Android.Widget.ListView listView, ICustomDataSourceItemOperations customDataSourceItemOperations)
        {
            _listView = listView;
            _customDataSourceItemOperations = customDataSourceItemOperations;
            _cellsDataOperations = new CellsDataOperations();
            _listViewPreDrawListener = null;
        }

        #endregion

        #region Public methods

        public void MoveCellsPosition(CellItemOperation itemOperation, bool animated)
        {
            // get adapter
            BaseAdapter adapter;
            // When the list has header views it wraps the adapter, so the inner adapter is taken
            // to reach its item ids.
            if (_listView.Adapter is HeaderViewListAdapter)
            {
                adapter = (_listView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter;
            }
            else
            {
                adapter = _listView.Adapter as BaseAdapter;
            }

            // save existing cell datas
            if (animated)
            {
                // The snapshot is taken before the data changes, so the tops describe the old
                // layout.
                for (int i = 0; i < _listView.ChildCount; i++)
                {
                    View cellView = _listView.GetChildAt(i);

                    long cellViewItemId = CellsDataOperations.GetItemId(_listView, adapter, i);
                    _cellsDataOperations.AddExistingCell(cellViewItemId, cellView);
                }
            }

            // update list
            if (itemOperation.OperationType == CellItemOperationType.Delete)
            {
                _customDataSourceItemOperations.DeleteItem(itemOperation.Section, itemOperation.Row);
            }
            else if (itemOperation.OperationType == CellItemOperationType.Insert)
            {
                long newItemId, newSectionId;
                _customDataSourceItemOperations.InsertItem(itemOperation.Item, itemOperation.Section, itemOperation.Row, itemOperation.SectionKey, out newItemId, out newSectionId);
                // New ids are recorded so the listener can tell inserted rows from rows scrolled
                // into view; AddNewCell drops a -1 id when no section was created.
                _cellsDataOperations.AddNewCell(newItemId);
                _cellsDataOperations.AddNewCell(newSectionId);
            }

            // notify changes
            adapter.NotifyDataSetChanged();

            // create animation if necessary
            if (animated)
            {
                var viewTreeObserver = _listView.ViewTreeObserver;

                // remove old listeners
                if (_listViewPreDrawListener != null)
                {
                    // A still-pending listener is dropped, so its animation never runs; the shared
                    // snapshot keeps its entries until the new listener resets it.
                    viewTreeObserver.RemoveOnPreDrawListener(_listViewPreDrawListener);
                }

                // The listener fires before the next frame, after the list has laid out rows for
                // the changed data.
                _listViewPreDrawListener = new ListViewPreDrawListener(_listView, adapter, viewTreeObserver, _cellsDataOperations);
                viewTreeObserver.AddOnPreDrawListener(_listViewPreDrawListener);
            }
        }

        #endregion
    }
}
