/*
 * Holds the snapshot used for row animations: row tops by adapter id before a change, and the ids
 * of rows the change inserted. GetItemId maps a visible child index to an id, and header and
 * footer rows get negative ids counted down from a base of -10.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Runtime;

namespace NormeZo.Commons.Droid.Components.ListView.Utils
{
    internal class CellsDataOperations
    {
        #region Constructor

        public CellsDataOperations()
        {
            ExistingCellByItemId = new Dictionary<long, int>();
            NewCellByItemId = new List<long>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Row top in pixels, keyed by item id.
        /// </summary>
        public Dictionary<long, int> ExistingCellByItemId { get; private set; }

        public List<long> NewCellByItemId { get; private set; }

        #endregion

        #region Public methods

        public void AddExistingCell(long itemId, View cellView)
        {
            // itemId can be -1 if cell is invalid (ex: because the item doesn't exists anymore)
            if (itemId != -1 && !ExistingCellByItemId.ContainsKey(itemId))
            {
                ExistingCellByItemId.Add(itemId, cellView.Top);
            }
        }

        public void AddNewCell(long itemId)
        {
            if (itemId != -1)
            {
                NewCellByItemId.Add(itemId);
            }
        }

        /// <summary>
        /// Base for the synthetic ids of header and footer rows.
        /// </summary>
        static int HEADER_ORFOOTER_ITEM_ID_START = -10;

        public void Reset()
        {
            ExistingCellByItemId.Clear();
            NewCellByItemId.Clear();
        }

        public static long GetItemId(Android.Widget.ListView listView, BaseAdapter baseAdapter, int itemPosition)
        {
            if (listView.FirstVisiblePosition + itemPosition < listView.HeaderViewsCount)
            {
                // Example: with no scroll and one header, child 0 is the header and gets -10.
                return HEADER_ORFOOTER_ITEM_ID_START - itemPosition;
            }
            else 
            {
                if (listView.FirstVisiblePosition + itemPosition >= listView.Count - listView.FooterViewsCount)
                {
                    // Example: with one header, a footer at child index 5 gets -10 - 5 + 1 = -14.
                    return HEADER_ORFOOTER_ITEM_ID_START - itemPosition + listView.HeaderViewsCount;
                }
                else
                {
                    // The child index plus the first visible position gives the list position, and
                    // subtracting headers gives the adapter position.
                    return baseAdapter.GetItemId(listView.FirstVisiblePosition + itemPosition - listView.HeaderViewsCount);
                }
            }
        }

        #endregion
    }
}
