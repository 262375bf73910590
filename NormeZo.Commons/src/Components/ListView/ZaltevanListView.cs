using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NormeZo.Commons.Components.ListView
{
    /// <summary>
    /// List of a DataSource: each section's header row then its items. Rows are the Android views
    /// the CellViews give for them, or a Label with the section key or the item's text when they
    /// give no Forms view; a tapped item raises OnListItemSelected.
    /// </summary>
    public class ZaltevanListView : Xamarin.Forms.ListView
    {
        INativeDataSource _dataSource;

        public event Action<object> OnListItemSelected = item => { };

        public ZaltevanListView()
        {
            ItemTemplate = new DataTemplate(() => new RowCell(this));
            ItemTapped += (sender, e) =>
            {
                // Section header rows are list items too, so taps on them are filtered out here.
                if (!(e.Item is SectionRow))
                    OnListItemSelected(e.Item);
            };
        }

        public INativeCellViews CellViews { get; set; }

        public INativeDataSource DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                var rows = new List<object>();
                // A null source gives an empty list. Rows are copied once here, so later changes
                // in the source show only after DataSource is set again.
                var sections = value?.Sections() ?? new List<string>();
                for (var position = 0; position < sections.Count; position++)
                {
                    var items = value.ItemsInSection(position);
                    rows.Add(new SectionRow(sections[position], items, position));
                    // Example: sections A with two items and B with one give rows A-header, a1,
                    // a2, B-header, b1.
                    rows.AddRange(items);
                }
                ItemsSource = rows;
            }
        }

        public void RequestScrollToTop(bool animated)
        {
            // Nothing happens unless ItemsSource is a list with at least one row.
            if (ItemsSource is IList<object> rows && rows.Count > 0)
                ScrollTo(rows[0], ScrollToPosition.Start, animated);
        }

        View RowView(object row)
        {
            if (row is SectionRow section)
                return CellViews?.AndroidGetSectionView(section.Key, section.Items, section.Position, null) as View ?? new Label { Text = section.Key };

            return CellViews?.AndroidGetCellView(row, null) as View ?? new Label { Text = row?.ToString() };
        }

        class SectionRow
        {
            public SectionRow(string key, List<object> items, int position)
            {
                Key = key;
                Items = items;
                Position = position;
            }

            public string Key { get; }

            public List<object> Items { get; }

            public int Position { get; }
        }

        class RowCell : ViewCell
        {
            readonly ZaltevanListView _listView;

            public RowCell(ZaltevanListView listView)
            {
                _listView = listView;
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                // Cells are reused, so the view is rebuilt for each new row; a null context
                // removes it.
                View = BindingContext == null ? null : _listView.RowView(BindingContext);
            }
        }
    }
}
