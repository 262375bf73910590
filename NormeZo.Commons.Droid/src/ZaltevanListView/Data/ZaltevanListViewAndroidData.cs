/*
 * Flattens a sectioned IZaltevanListViewData into the single position list an Android adapter
 * needs, with section headers and rows interleaved. Setting Data rebuilds Items and two maps from
 * each flat position to a section number or to a section/row IndexPath. It also gives every
 * section and row a numeric id from a running counter. DoOperation runs an insert, delete or
 * update against the source, rebuilds the flat list and patches the id lists in place, so ids of
 * untouched cells survive and only new cells get fresh ones. The side-index helpers turn an index
 * entry back into a flat adapter position.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Serilog;

using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.Commons.Components.ZaltevanListView.Utils;

using static NormeZo.Commons.Components.ZaltevanListView.Utils.ZaltevanListViewCellItemOperation;

namespace NormeZo.Commons.Droid.Components.ZaltevanListView.Data
{
    internal class ZaltevanListViewAndroidData
    {
        private IZaltevanListViewData _data;
        private readonly ObservableCollection<object> _items;
        /// <summary>
        /// Flat position of each header mapped to its section number; a hidden first section has no
        /// entry.
        /// </summary>
        private readonly Dictionary<int, int> _sectionsPositions;
        /// <summary>
        /// Flat position of each row mapped to its section and row.
        /// </summary>
        private readonly Dictionary<int, IndexPath> _itemsPositions;
        /// <summary>
        /// Ids per section, then per row, in source order. DoOperation patches them in place
        /// instead of rebuilding them as it does the position maps.
        /// </summary>
        private readonly List<List<long>> _itemsWithUniqueIdentifier;
        private readonly List<long> _sectionsWithUniqueIdentifier;
        /// <summary>
        /// Only grows while Data stays the same, so no id is handed out twice until Data is set
        /// again and the counter restarts at zero.
        /// </summary>
        private long _nextUniqueIdentifiers;

        public ZaltevanListViewAndroidData()
        {
            _items = new ObservableCollection<object>();
            _sectionsPositions = new Dictionary<int, int>();
            _itemsPositions = new Dictionary<int, IndexPath>();
            _itemsWithUniqueIdentifier = new List<List<long>>();
            _sectionsWithUniqueIdentifier = new List<long>();
            _nextUniqueIdentifiers = 0;
        }

        public ObservableCollection<object> Items => _items;

        public IZaltevanListViewData Data
        {
            get => _data;
            set
            {
                _data = value;
                UpdateItemsAndPositions();
                UpdateUniqueIdentifiers();
            }
        }

        /// <summary>
        /// Looks up the id through the position maps: a header uses its section's id and a row uses
        /// its section and row. For example, with sections A (2 rows) and B (1 row) and nothing
        /// hidden, positions 0 to 4 give ids 0 to 4. A position with no id falls through to -1 with
        /// a warning.
        /// </summary>
        public long GetItemId(int position)
        {
            if (IsASectionCell(position))
            {
                var sectionNumber = _sectionsPositions[position];

                if (sectionNumber < _sectionsWithUniqueIdentifier.Count)
                {
                    return _sectionsWithUniqueIdentifier[sectionNumber];
                }
            }
            else if (IsAnItemCell(position))
            {
                var indexPath = _itemsPositions[position];

                if (indexPath.Section < _itemsWithUniqueIdentifier.Count &&
                    indexPath.Row < _itemsWithUniqueIdentifier[indexPath.Section].Count)
                {
                    return _itemsWithUniqueIdentifier[indexPath.Section][indexPath.Row];
                }
            }

            Logger.Warning("No cell-id for the cell at position {0}. Could be a problem for cell animations", position);
            return -1;
        }

        public object GetItem(int position)
        {
            return _items[position];
        }

        public bool IsAnItemCell(int position)
        {
            return _itemsPositions.ContainsKey(position);
        }

        public bool IsASectionCell(int position)
        {
            return _sectionsPositions.ContainsKey (position);
        }

        public bool HasSections()
        {
            return _sectionsPositions.Count > 0;
        }

        public int GetSectionNumberForPosition(int position)
        {
            return _sectionsPositions[position];
        }

        /// <summary>
        /// Dispatches on the operation type. Only inserts report new ids, a custom operation with
        /// no action counts as success, and any other type fails.
        /// </summary>
        public bool DoOperation(ZaltevanListViewCellItemOperation operation, out IList<long> newItemIds)
        {
            newItemIds = null;


            switch (operation.OperationType)
            {
                case ZaltevanListViewCellItemOperationType.Insert:
                    return InsertItem(operation, out newItemIds);

                case ZaltevanListViewCellItemOperationType.Delete:
                    return DeleteItem(operation);

                case ZaltevanListViewCellItemOperationType.Update:
                    return UpdateOperation(operation);

                case ZaltevanListViewCellItemOperationType.Custom:
                    return operation.Action == null || operation.Action.Invoke();
            }

            return false;
        }

        public List<string> SideIndexSections()
        {
            return Data.SideIndexSections();
        }

        /// <summary>
        /// Without sections, the data source answers directly with a row index. With sections, the
        /// index entry is mapped to a section number, falling back to the entry's own position.
        /// That section then resolves to its header position, or to its first row when it has no
        /// header.
        /// </summary>
        public int RowPositionForSideIndexItem(string indexItemTitle, int indexItemPosition)
        {
            var sections = Data.Sections();
            if (sections == null || sections.Count == 0)
            {
                return Data.RowIndexForSideIndexSection(indexItemTitle, indexItemPosition);
            }

            var sectionPosition = Data.SectionIndexForSideIndexSection(indexItemTitle, indexItemPosition);
            if (sectionPosition < 0)
            {
                sectionPosition = indexItemPosition;
            }

            var rowPositionInAdapter = GetSectionPositionForNumber(sectionPosition);
            if (rowPositionInAdapter < 0)
            {
                rowPositionInAdapter = GetFirstRowPositionForSection(sectionPosition);
            }
            return rowPositionInAdapter;
        }

        /// <summary>
        /// Walks the sections in order, appending each header and then its rows while recording
        /// every flat position. The loop condition still runs section 0 when Sections() is null or
        /// empty, so data without headers is read as the rows of section 0. Example: sections A (2
        /// rows) and B (1 row) with HiddenFirstSection false give A at 0, its rows at 1 and 2, B at
        /// 3 and its row at 4. With HiddenFirstSection true, A is skipped and the rows start at 0.
        /// </summary>
        private void UpdateItemsAndPositions()
        {
            _items.Clear();
            _sectionsPositions.Clear();
            _itemsPositions.Clear();
            var position = 0;

            if (Data != null)
            {
                var sections = Data.Sections();
                for (var sectionNumber = 0; (sections != null && sectionNumber < sections.Count) || (sectionNumber == 0); sectionNumber ++)
                {
                    if (sections != null && sectionNumber < sections.Count)
                    {
                        if (!Data.HiddenFirstSection || sectionNumber > 0)
                        {
                            _items.Add(sections[sectionNumber]);
                            _sectionsPositions.Add(position, sectionNumber);
                            position++;
                        }
                    }

                    var itemsInSection = Data.ItemsInSection(sectionNumber);
                    for (var itemNumber = 0; itemNumber < itemsInSection.Count; itemNumber++)
                    {
                        _items.Add(itemsInSection[itemNumber]);
                        _itemsPositions.Add(position, new IndexPath(sectionNumber, itemNumber));
                        position ++;
                    }

                    // Stops after section 0 if it gave no rows and there are no sections.
                    if (position == 0 && (sections == null || sections.Count == 0))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Numbers sections and rows in flat-list order and still gives section 0 an id when there
        /// are no sections. A hidden first section gets an id even though it has no header
        /// position.
        /// </summary>
        private void UpdateUniqueIdentifiers()
        {
            _itemsWithUniqueIdentifier.Clear();
            _sectionsWithUniqueIdentifier.Clear();
            _nextUniqueIdentifiers = 0;

            if (Data != null)
            {
                var sections = Data.Sections();
                for (var i = 0; (sections != null && i < sections.Count) || (i == 0); i++)
                {
                    _sectionsWithUniqueIdentifier.Add(GetUniqueIdentifier());
                    _itemsWithUniqueIdentifier.Add(new List<long>());

                    for (var j = 0; j < Data.ItemsInSection(i).Count; j++)
                    {
                        _itemsWithUniqueIdentifier[i].Add(GetUniqueIdentifier());
                    }
                }
            }
        }

        /// <summary>
        /// Runs the insert against the source and compares the section count before and after to
        /// detect a newly created section. After the flat list is rebuilt, a fresh id is spliced in
        /// at the operation's section and row, so existing ids stay with their cells. If a section
        /// was added, its id comes first in newItemIds, followed by the row's id.
        /// </summary>
        private bool InsertItem(ZaltevanListViewCellItemOperation operation, out IList<long> newItemIds)
        {
            newItemIds = new List<long>();
            if (Data == null)
            {
                return false;
            }

            var firstSections = Data?.Sections()?.Count;
            var success = operation.Action();
            var lastSections = Data?.Sections()?.Count;

            if (success)
            {
                UpdateItemsAndPositions();
                if (firstSections != lastSections)
                {
                    var uniqueIdentifier = GetUniqueIdentifier();
                    ((ICollection<long>) newItemIds).Add(uniqueIdentifier);
                    _sectionsWithUniqueIdentifier.Insert(operation.Section, uniqueIdentifier);
                    _itemsWithUniqueIdentifier.Insert(operation.Section, new List<long>());
                }
                var itemId = GetUniqueIdentifier();
                ((ICollection<long>) newItemIds).Add(itemId);
                _itemsWithUniqueIdentifier[operation.Section].Insert(operation.Row, itemId);
            }
            else
            {
                Logger.Warning("Failure to insert cell at position {0}:{1} in the list-view => we ignore this operation", operation.Section, operation.Row);
            }
            return success;
        }

        /// <summary>
        /// Mirrors InsertItem: the row's id is removed first, and if the section count changed,
        /// that section's id and its row list are removed too. A null Sections() counts as zero
        /// sections.
        /// </summary>
        private bool DeleteItem(ZaltevanListViewCellItemOperation operation)
        {
            if (Data == null)
            {
                return false;
            }

            var firstSections = Data.Sections()?.Count ?? 0;
            var success = operation.Action();
            var lastSections = Data.Sections()?.Count ?? 0;

            if (success)
            {
                UpdateItemsAndPositions();
                _itemsWithUniqueIdentifier[operation.Section].RemoveAt(operation.Row);
                if (firstSections != lastSections)
                {
                    _sectionsWithUniqueIdentifier.RemoveAt(operation.Section);
                    _itemsWithUniqueIdentifier.RemoveAt(operation.Section);
                }
            }
            else
            {
                Logger.Warning("Failure to delete cell at position {0}:{1} in the list-view => we ignore this operation", operation.Section, operation.Row);
            }
            return success;
        }

        /// <summary>
        /// Ids are not touched here; only the flat list and position maps are rebuilt.
        /// </summary>
        private bool UpdateOperation(ZaltevanListViewCellItemOperation operation)
        {
            if (_data == null)
            {
                return false;
            }

            var success = operation.Action();

            if (success)
            {
                UpdateItemsAndPositions();
            }
            else
            {
                Logger.Warning("Failure to update cell at position {0}:{1} in the list-view => we ignore this operation", operation.Section, operation.Row);
            }
            return success;
        }

        /// <summary>
        /// Reverse lookup by value with a linear scan. Returns -1 when the section has no header,
        /// such as a hidden first section.
        /// </summary>
        private int GetSectionPositionForNumber(int sectionNumber)
        {
            return _sectionsPositions.ContainsValue(sectionNumber) ? _sectionsPositions.FirstOrDefault(entry => entry.Value == sectionNumber).Key : -1;
        }

        /// <summary>
        /// Works only because IndexPath.Equals compares section and row, since the lookup uses a
        /// newly built IndexPath instance.
        /// </summary>
        private int GetFirstRowPositionForSection(int sectionNumber)
        {
            var sectionFirstRowIndexPath = new IndexPath(sectionNumber, 0);
            return _itemsPositions.ContainsValue(sectionFirstRowIndexPath) ? _itemsPositions.FirstOrDefault(entry => entry.Value.Equals(sectionFirstRowIndexPath)).Key : -1;
        }

        private long GetUniqueIdentifier()
        {
            var identifier = _nextUniqueIdentifiers;
            _nextUniqueIdentifiers ++;
            return identifier;
        }

        private static readonly ILogger Logger = Log.ForContext<ZaltevanListViewAndroidData>();
    }

    /// <summary>
    /// Section and row pair; equality compares both numbers.
    /// </summary>
    internal class IndexPath
    {
        public IndexPath(int sectionIndex, int rowIndex)
        {
            Section = sectionIndex;
            Row = rowIndex;
        }

        public int Section { get; private set; }

        public int Row { get; private set; }

        public override bool Equals(object obj)
        {
            if (!(obj is IndexPath other))
            {
                return false;
            }

            return Section.Equals(other.Section) && Row.Equals(other.Row);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Section.GetHashCode() ^ Row.GetHashCode();
        }
    }
}
