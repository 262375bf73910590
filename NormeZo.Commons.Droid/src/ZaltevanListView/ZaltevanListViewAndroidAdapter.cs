/*
 * Connects a ZaltevanListView to Android's list widget by answering the BaseAdapter questions of
 * count, item, id, view type and view. The constructor wraps the list's Data in a
 * ZaltevanListViewAndroidData, which treats every row, section or item, as one flat position and
 * answers all lookups by position. Row views come from the list's cell views once they are cast to
 * the Android cell view interface: sections go to GetSectionView and items to GetCellView. Data
 * operations and side-index queries pass straight to the wrapped data. Items cross into Java
 * through JavaObjectWrapper, and GetClickableItemAtPosition unwraps them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Serilog;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.Commons.Components.ZaltevanListView.Utils;
using NormeZo.Commons.Droid.Components.ZaltevanListView.Data;
using NormeZo.Commons.Droid.Utils;

namespace NormeZo.Commons.Droid.Components.ZaltevanListView
{
    /// <summary>
    /// This class implement Xamarin.Android BaseAdapter and manage cells for the ZaltevanListView
    /// </summary>
    public class ZaltevanListViewAndroidAdapter : BaseAdapter, IZaltevanListViewAndroidIndexedAdapter, global::NormeZo.Commons.Droid.Components.ZaltevanListView.Utils.IZaltevanListViewAndroidDataOperation, global::NormeZo.Commons.Components.ZaltevanListView.Utils.IZaltevanListViewDataOperation
    {
        /// <summary>
        /// One logger, shared by all adapters and tagged with this type; only GetView's fallback
        /// branch writes to it.
        /// </summary>
        private static ILogger Logger = Log.ForContext<ZaltevanListViewAndroidAdapter>();
        
        #region PRIVATE_FIELDS
        /// <summary>
        /// Kept only so GetView can create a placeholder view when a row is neither a section nor
        /// an item.
        /// </summary>
        private Activity _context;
        /// <summary>
        /// Filled with an `as` cast, so it holds null when the given cell views don't implement the
        /// Android interface.
        /// </summary>
        private IZaltevanListViewAndroidCellViews _androidCells;
        private readonly ZaltevanListViewAndroidData _androidData;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Initializes a new instance of the <see cref="ZaltevanListViewAndroidAdapter"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="zaltevanListView">Zaltevan list view.</param>
        public ZaltevanListViewAndroidAdapter(Activity context, global::NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView zaltevanListView)
        {
            _context = context;

            // The list view's Data object is wrapped, not copied; the Data setter swaps it on the
            // wrapper.
            _androidData = new ZaltevanListViewAndroidData
                           {
                               Data = zaltevanListView.Data
                           };

            _androidCells = zaltevanListView.CellViews as IZaltevanListViewAndroidCellViews;
        }
        #endregion

        #region PUBLIC_PROPERTIES
        /// <summary>
        /// Gets or sets the list data.
        /// </summary>
        public IZaltevanListViewData Data
        {
            get
            {
                return _androidData.Data;
            }
            set
            {
                _androidData.Data = value;
            }
        }

        /// <summary>
        /// Sets the cell views.
        /// </summary>
        public IZaltevanListViewCellViews CellViews
        {
            set
            {
                _androidCells = value as IZaltevanListViewAndroidCellViews;
            }
        }
        #endregion

        #region PUBLIC_METHODS
        #region IZaltevanListViewAndroidDataOperation
        /// <inheritdoc />
        /// <summary>
        /// Do the data operation.
        /// </summary>
        /// <returns>The operation.</returns>
        /// <param name="operation">Operation.</param>
        public bool DoOperation(ZaltevanListViewCellItemOperation operation)
        {
            // The new item ids are dropped; this overload reports only whether the operation
            // succeeded.
            IList<long> tmp;
            return DoOperationWithResultItemId(operation, out tmp);
        }
        /// <inheritdoc />
        public bool DoOperationWithResultItemId(ZaltevanListViewCellItemOperation operation, out IList<long> newItemIds)
        {
            return _androidData.DoOperation(operation, out newItemIds);
        }

        #endregion

        #region IZaltevanListViewAndroidCellClicDetection	
        /// <inheritdoc />
        public override bool IsEnabled(int position)
        {
            // Every position counts as enabled, section headers included.
            return true;
        }
        /// <inheritdoc />
        public override long GetItemId(int position)
        {
            return _androidData.GetItemId(position);
        }

        /// <summary>
        /// Gets the item at position.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="position">Position.</param>
        public override Java.Lang.Object GetItem(int position)
        {
            var item = _androidData.GetItem(position);
            // BaseAdapter must return a Java object, so the managed item is wrapped;
            // GetClickableItemAtPosition casts it back and reads Obj.
            return new JavaObjectWrapper<object> { Obj = item };
        }
        #endregion

        #region IZaltevanListViewAndroidCellViews
        #region IListView
        /// <inheritdoc />
        public override int Count
        {
            get
            {
                return _androidData.Items.Count;
            }
        }

        /// <inheritdoc />
        public override int GetItemViewType(int position)
        {
            // Type numbers must stay below ViewTypeCount: 0 for sections, 1 for items. Android
            // passes a recycled convertView only between rows of the same type, so a section view
            // never reaches GetCellView.
            if (_androidData.IsASectionCell(position))
            {
                return 0;
            }
            if (_androidData.IsAnItemCell(position))
            {
                return 1;
            }

            // Rows of this type are not recycled by Android.
            return AdapterView.ItemViewTypeIgnore;
        }

        /// <inheritdoc />
        public override int ViewTypeCount
        {
            get
            {
                // Section + Item, even without sections: Android reads the count only when the
                // adapter is set, and sections may come later.
                return 2;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <returns>The view.</returns>
        /// <param name="position">Position.</param>
        /// <param name="convertView">Convert view.</param>
        /// <param name="parent">Parent.</param>
        public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, ViewGroup parent)
        {
            if (_androidData.IsASectionCell(position))
            {
                // Get the section
                int indexSection = _androidData.GetSectionNumberForPosition(position);
                // The position is turned into a section index, e.g. a header row before the third
                // section gives 2, which picks that section from Sections() and is also passed to
                // the cell views.
                return (global::Android.Views.View)_androidCells.GetSectionView(_androidData.Data.Sections()[indexSection], indexSection, convertView);
            }

            if (_androidData.IsAnItemCell(position))
            {
                // Get the item
                var item = _androidData.Items.ElementAt(position);
                // Items holds all rows, so the same position indexes it directly; the `as` cast
                // gives null when the entry is not an IZaltevanListViewDataItem.
                return (global::Android.Views.View)_androidCells.GetCellView(item as IZaltevanListViewDataItem, convertView);
            }

            Logger.Warning("Create/Update cell view impossible because his type is unknown (cell position:{0})", position);

            // View not created ... Should never happens
            if (convertView == null)
            {
                // An empty view is created so Android still gets a non-null row.
                convertView = new global::Android.Views.View(_context);
            }
            return convertView;
        }
        #endregion
        #endregion

        /// <inheritdoc />
        public object GetClickableItemAtPosition(int position)
        {
            // Out-of-range positions and section rows both give null, so only items can be clicked
            // through this method.
            if (position >= 0 && position < _androidData.Items.Count)
            {
                if (_androidData.IsAnItemCell(position))
                {
                    var wrapper = (JavaObjectWrapper<object>)GetItem(position);
                    return wrapper.Obj;
                }
            }

            return null;
        }
        #endregion


        #region IZaltevanListViewAndroidDataIndexedAdapter
        /// <inheritdoc />
        public List<string> SideIndexSections()
        {
            return _androidData.SideIndexSections();
        }
        /// <inheritdoc />
        public int RowPositionForSideIndexItem(string indexItemTitle, int indexItemPosition)
        {
            // Hands the entry's title and its place in the side index to the wrapped data, which
            // chooses the row position.
            return _androidData.RowPositionForSideIndexItem(indexItemTitle, indexItemPosition);
        }
        #endregion
    }
}
