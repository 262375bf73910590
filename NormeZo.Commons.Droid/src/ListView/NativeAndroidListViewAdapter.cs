/*
 * Flattens a sectioned data source into the single list of positions that Android's ListView
 * reads. Each section title takes one row and is followed by that section's items, and two
 * dictionaries map every flat position back to a section index or to a (section, row) pair.
 * Alongside this it keeps per-section lists of long ids drawn from one running counter, so a row
 * keeps its id across inserts and deletes and row animations can match old rows to new ones.
 * Insert, update and delete first change the data source, then rebuild the flat list, then patch
 * the id lists to match.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Serilog;
using NormeZo.Commons.Components.ListView;
using Android.Widget;
using System.Collections.Generic;
using Java.Lang;
using System;
using System.Linq;
using NormeZo.Commons.Components.ListView.Utils;
using NormeZo.Commons.Droid.Utils;
using System.Collections.ObjectModel;

namespace NormeZo.Commons.Droid.Components.ListView
{
    [System.Obsolete("Use ZaltevanListViewAndroidAdapter in NormeZo.Commons.Droid.Components.ZaltevanListView")]
    public class NativeAndroidListViewAdapter : BaseAdapter, ICustomDataSourceItemOperations
    {
        private Activity _context;
        private INativeDataSource _dataSource;
        private INativeCellViews _cellViews;

        /// <summary>
        /// Flat list rebuilt by UpdateDataSource; an index into it is the adapter position.
        /// </summary>
        private ObservableCollection<object> _items = new ObservableCollection<object>();
        /// <summary>
        /// Maps the flat position of a section title to its section index.
        /// </summary>
        private Dictionary<int, int> _sectionsPositions = new Dictionary<int, int>();
        /// <summary>
        /// Maps the flat position of an item to its section index and its row in that section.
        /// </summary>
        private Dictionary<int, Tuple<int, int>> _itemsPositions = new Dictionary<int, Tuple<int, int>>();

        /// <summary>
        /// Ids kept parallel to the data source: the outer index is the section and the inner index
        /// is the row.
        /// </summary>
        private List<List<long>> _itemsWithUniqueIdentifier = new List<List<long>>();
        private List<long> _sectionsWithUniqueIdentifier = new List<long>();
        /// <summary>
        /// Next id to hand out; only the DataSource setter resets it, so ids stay distinct until a
        /// new source is set.
        /// </summary>
        private long _nextUniqueIdentifiers = 0;

        public NativeAndroidListViewAdapter(Activity context, ZaltevanListView zaltevanListView, Android.Widget.ListView listView)
        {
			_context = context;

			// Goes through the property setter, so the flat list and all ids are built here.
			DataSource = zaltevanListView.DataSource;
			_cellViews = zaltevanListView.CellViews;
        }

        #region DataSource

        public INativeDataSource DataSource
		{
			set
			{
				_dataSource = value;
				UpdateDataSource();

				// the unique identifiers must be reset after the new data source is set, because it generates new ids
				_itemsWithUniqueIdentifier.Clear();
				_sectionsWithUniqueIdentifier.Clear();
				_nextUniqueIdentifiers = 0;

				// The "|| currentSection == 0" term makes the loop run once for section 0 even
				// when Sections() is null or empty, so items of an unsectioned source still get an
				// id list. Example: with Sections() null and three items, the section gets id 0
				// and the items get ids 1, 2 and 3.
				for (int currentSection = 0; (_dataSource.Sections() != null && currentSection < _dataSource.Sections().Count) || currentSection == 0; currentSection++)
				{
					_sectionsWithUniqueIdentifier.Add(GetUniqueIdentifier());
					_itemsWithUniqueIdentifier.Add(new List<long>());

					for (int currentItem = 0; currentItem < _dataSource.ItemsInSection(currentSection).Count; currentItem++)
					{
						_itemsWithUniqueIdentifier[currentSection].Add(GetUniqueIdentifier());
					}
				}
			}
        }

        #endregion

        #region Public methods
        
        public bool InsertItem(object item, int section, int row, string sectionKey)
        {
	        long ignoredItemId, ignoredSectionId;
            return InsertItem(item, section, row, sectionKey, out ignoredItemId, out ignoredSectionId);
        }

        public bool InsertItem(object item, int section, int row, string sectionKey, out long newItemId, out long newSectionId)
        {
	        newItemId = -1;
	        newSectionId = -1;

	        // An insert can create a section, and a change in the section count is how that case
	        // is detected.
	        int sectionCountBefore = _dataSource.Sections() != null ? _dataSource.Sections().Count : 0;
            bool success = _dataSource.InsertItem(item, section, row, sectionKey);
            int sectionCountAfter = _dataSource.Sections() != null ? _dataSource.Sections().Count : 0;

            if (success)
            {
                UpdateDataSource();
				
                // update the unique-ids if it's necessary
                if (sectionCountBefore != sectionCountAfter)
                {
					// The section id is taken before the item id, so with the counter at 10 the
					// section gets 10 and the item gets 11; any id that is not created stays -1.
					newSectionId = GetUniqueIdentifier();
                    _sectionsWithUniqueIdentifier.Insert(section, newSectionId);
                    _itemsWithUniqueIdentifier.Insert(section, new List<long>());
                }
				newItemId = GetUniqueIdentifier();
				_itemsWithUniqueIdentifier[section].Insert(row, newItemId);
            }
            else
            {
                Logger.Warning("Failure to insert cell at position {0}:{1} in the list-view => we ignore this operation", section, row);
            }

            return success;
        }

        public bool UpdateItem(object item, int section, int row)
        {
            bool success = _dataSource.UpdateItem(item, section, row);
            if (success)
            {
                UpdateDataSource();
            }
            return success;
        }

        public bool DeleteItem(int section, int row)
        {
            int sectionCountBefore = _dataSource.Sections() != null ? _dataSource.Sections().Count : 0;
            bool success = _dataSource.DeleteItem(section, row);
            int sectionCountAfter = _dataSource.Sections() != null ? _dataSource.Sections().Count : 0;

            if (success)
            {
                UpdateDataSource();

				// update the unique-ids if it's necessary
				_itemsWithUniqueIdentifier[section].RemoveAt(row);
                if (sectionCountBefore != sectionCountAfter)
                {
                    _sectionsWithUniqueIdentifier.RemoveAt(section);
                    _itemsWithUniqueIdentifier.RemoveAt(section);
                }
            }
            else
            {
                Logger.Warning("Failure to delete cell at position {0}:{1} in the list-view => we ignore this operation", section, row);
            }

            return success;
        }

        #endregion

        #region Overrides

        public override bool IsEnabled(int position)
        {
	        return true;
        }

		public override long GetItemId(int position)
        {
	        // Type 0 is a section title. The method returns -1 when no id maps to the position,
	        // and CellsDataOperations treats -1 as "no id".
	        if (GetItemViewType(position) == 0)
			{
				// is section
				if (_sectionsPositions.ContainsKey(position))
				{
					int sectionNumber = _sectionsPositions[position];
					if (sectionNumber < _sectionsWithUniqueIdentifier.Count)
					{
						return _sectionsWithUniqueIdentifier[sectionNumber];
					}
				}
			}
			else
			{
				// is cell
				if (_itemsPositions.ContainsKey(position))
				{
					Tuple<int, int> keys = _itemsPositions[position];
					if (keys.Item1 < _itemsWithUniqueIdentifier.Count && keys.Item2 < _itemsWithUniqueIdentifier[keys.Item1].Count)
					{
						return _itemsWithUniqueIdentifier[keys.Item1][keys.Item2];
					}
				}
			}

			Logger.Warning("No cell-id for the cell at position {0}. Could be a problem for cell animations", position);
            return -1;
        }

        public override Java.Lang.Object GetItem(int position)
        {
	        object itemAtSpecifiedPosition = _items[position];
            // BaseAdapter must return a Java.Lang.Object, so the managed item is wrapped;
            // GetClickableItemAtPosition unwraps it again.
            return new JavaObjectWrapper<object>() { Obj = itemAtSpecifiedPosition };
        }

        public override int Count
		{
			get
			{
				return _items.Count;
			}
		}

        public override int GetItemViewType(int position)
        {
	        // Any position that is not recorded as a section title, including one out of range,
	        // reports type 1.
	        return _sectionsPositions.ContainsKey(position) ? 0 : 1;
        }

        public override int ViewTypeCount
        {
	        get
			{
				// Android needs the type count to cover every value from GetItemViewType, and reads
				// it only once when the adapter is set, so it is always 2.
				return 2;
			}
		}

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
	        var viewType = GetItemViewType(position);
			if (viewType == 0)
			{
				// is section
                int sectionNumber = GetSectionNumber(position);
				// The flat entry of a section row is the section object from Sections(), so its
				// ToString is the title handed to the section view.
				string name = GetItemAsObject(position).ToString();

				// The `as` cast yields null when ItemsInSection does not return a List<object>.
				return (View)_cellViews.AndroidGetSectionView(name, _dataSource.ItemsInSection(sectionNumber) as List<System.Object>, sectionNumber, convertView);
			}
			else if (viewType == 1)
			{
				// is cell
				object itemAtSpecifiedPosition = GetItemAsObject(position);
				return (View)_cellViews.AndroidGetCellView(itemAtSpecifiedPosition, convertView);
			}
	        
			Logger.Warning("Create/Update cell view impossible because his type is unknown (cell position:{0})", position);
			if (convertView == null)
			{
				convertView = new View(_context);
			}

            return convertView;
        }

		public object GetClickableItemAtPosition(int position)
        {
			// Section rows, and the negative positions the renderer passes for header clicks,
			// yield null.
			if (position >= 0 && position < _items.Count && GetItemViewType(position) == 1)
			{
				var jw = (JavaObjectWrapper<object>)GetItem(position);
                return jw.Obj;
			}
			return null;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Rebuilds the three flat structures from scratch; sectionsCount counts flat positions,
		/// not sections. Example: section A with 2 items and section B with 1 item give A at 0, A's
		/// items at 1 and 2, B at 3 and B's item at 4, with _sectionsPositions {0:0, 3:1}.
		/// </summary>
		public void UpdateDataSource()
        {
			_items.Clear();
			_sectionsPositions.Clear();
			_itemsPositions.Clear();

			int sectionsCount = 0;
			for (int currentSection = 0; (_dataSource.Sections() != null && currentSection < _dataSource.Sections().Count) || currentSection == 0; currentSection++)
			{
				// With no sections only section 0 runs and no title row is added, so items start
				// at position 0.
				if (_dataSource.Sections() != null && currentSection < _dataSource.Sections().Count)
				{
					_items.Add(_dataSource.Sections()[currentSection]);
					_sectionsPositions.Add(sectionsCount, currentSection);
					sectionsCount++;
				}

				for (int currentItem = 0; currentItem < _dataSource.ItemsInSection(currentSection).Count; currentItem++)
				{
					_items.Add(_dataSource.ItemsInSection(currentSection)[currentItem]);
					_itemsPositions.Add(sectionsCount, new Tuple<int, int>(currentSection, currentItem));
					sectionsCount++;
				}

				if (sectionsCount == 0) break; // special case defined in NormeZo.Commons.Components.ZaltevanListView
			}
        }

		private object GetItemAsObject(int position)
        {
            return _items.ElementAt(position);
        }

        private int GetSectionNumber(int position)
        {
            return GetItemViewType(position) == 0 ? _sectionsPositions[position] : -1;
        }

        #endregion

		#region Unique identifiers

		private long GetUniqueIdentifier()
		{
			// Post-increment: ids start at 0 and rise by one per call.
			long uniqueIdentifier = _nextUniqueIdentifiers;
			_nextUniqueIdentifiers++;
			return uniqueIdentifier;
		}

		#endregion

		private static readonly ILogger Logger = Log.ForContext<NativeAndroidListViewAdapter>();
    }
}
