/*
 * Describes one pending change to a single list cell as an immutable value: an insert, refresh,
 * update or delete, with its target section and row, an optional item and a callback. Instances
 * come only from the static factories, because the constructor is private. Each pair of factories
 * differs only in whether the section is passed in or fixed at 0. Refresh and delete always store
 * a null item, while insert and update store the item they are given. The base data class hands
 * these objects to listeners of its cell-operation event, and the listeners read the values back
 * through the getters.
 */
using System;

namespace NormeZo.Commons.Components.ZaltevanNativeListView.Utils
{
    public class ZaltevanNativeListViewCellItemOperation
    {
        private readonly Object _item;
        private readonly ZaltevanNativeListViewCellItemOperationType _operationType;

        private readonly int _section;
        private readonly int _row;

        private readonly Func<bool> _action;

        public static ZaltevanNativeListViewCellItemOperation InsertOperation(Object item, int section, int row,
            Func<bool> action)
        {
            return new ZaltevanNativeListViewCellItemOperation(item, ZaltevanNativeListViewCellItemOperationType.Insert, section,row, action);
        }

        /// <summary>
        /// Single-section form: the section is fixed at 0, so InsertOperation(x, 3, f) targets
        /// section 0, row 3.
        /// </summary>
        public static ZaltevanNativeListViewCellItemOperation InsertOperation(Object item, int row, Func<bool> action)
        {
            return new ZaltevanNativeListViewCellItemOperation(item, ZaltevanNativeListViewCellItemOperationType.Insert, 0,row, action);
        }

        public static ZaltevanNativeListViewCellItemOperation RefreshOperation(int section, int row,
            Func<bool> action)
        {
            // No item is needed to refresh a cell, so the item is always null here; the same holds
            // for delete.
            return new ZaltevanNativeListViewCellItemOperation(null, ZaltevanNativeListViewCellItemOperationType.Refresh, section,row, action);
        }

        public static ZaltevanNativeListViewCellItemOperation RefreshOperation(int row, Func<bool> action)
        {
            return new ZaltevanNativeListViewCellItemOperation(null, ZaltevanNativeListViewCellItemOperationType.Refresh, 0, row, action);
        }

        public static ZaltevanNativeListViewCellItemOperation UpdateOperation(Object item, int section, int row,
            Func<bool> action)
        {
            return new ZaltevanNativeListViewCellItemOperation(item, ZaltevanNativeListViewCellItemOperationType.Update, section, row, action);
        }

        public static ZaltevanNativeListViewCellItemOperation UpdateOperation(Object item, int row, Func<bool> action)
        {
            return new ZaltevanNativeListViewCellItemOperation(item, ZaltevanNativeListViewCellItemOperationType.Update, 0, row, action);
        }

        public static ZaltevanNativeListViewCellItemOperation DeleteOperation(int section, int row,
            Func<bool> action)
        {
            return new ZaltevanNativeListViewCellItemOperation(null, ZaltevanNativeListViewCellItemOperationType.Delete, section, row, action);
        }

        public static ZaltevanNativeListViewCellItemOperation DeleteOperation(int row, Func<bool> action)
        {
            return new ZaltevanNativeListViewCellItemOperation(null, ZaltevanNativeListViewCellItemOperationType.Delete, 0, row, action);
        }

        /// <summary>
        /// Private, so every instance goes through a factory, which decides the operation type and
        /// whether an item is kept.
        /// </summary>
        private ZaltevanNativeListViewCellItemOperation(Object item, ZaltevanNativeListViewCellItemOperationType operationType, int section, int row, Func<bool> action)
        {
            _item = item;
            _operationType = operationType;
            _section = section;
            _row = row;
            _action = action;
        }

        public Object Item
        {
            get { return _item; }
        }

        public ZaltevanNativeListViewCellItemOperationType OperationType
        {
            get { return _operationType; }
        }

        public int Section
        {
            get { return _section; }
        }

        public int Row
        {
            get { return _row; }
        }

        /// <summary>
        /// The callback is stored as given, with no null check, and this class never invokes it.
        /// </summary>
        public Func<bool> Action
        {
            get { return _action; }
        }
    }
}
