/*
 * Extends the Forms ListView so it can be fed from an IZaltevanListViewData source. Setting Data
 * subscribes to the source's OnAllDataHasChanged event and installs a DataRowCell template if none
 * is set. It then flattens the source through Rows into ItemsSource. Setting CellViews, or a
 * raised change event, runs that flattening again. Each DataRowCell asks the list's RowView for
 * its view whenever its binding context changes, while taps and scrolls go through the handlers
 * attached in the constructor to the Selected command and the OnScrolled event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using NormeZo.Commons.Components.Scrollable;
using Xamarin.Forms;

namespace NormeZo.Commons.Components.ZaltevanListView
{
    /// <summary>
    /// ListView of the Commons components. It lists ItemsSource like a ListView, or, when Data is
    /// set, the rows of Data: each section's header row then its items (no header row for the
    /// first section when Data.HiddenFirstSection); a tapped item row runs Selected with its item.
    /// Data rows are the views the CellViews give for them, or a Label with the section title or
    /// the item's text when the cell views give no Forms view.
    /// </summary>
    public class ZaltevanListView : Xamarin.Forms.ListView, IListView, IScrollable
    {
        public static readonly BindableProperty AllowSelectionProperty =
            BindableProperty.Create(nameof(AllowSelection), typeof(bool), typeof(ZaltevanListView), true);

        public static readonly BindableProperty IsScreenAreaBottomInsetEnabledProperty =
            BindableProperty.Create(nameof(IsScreenAreaBottomInsetEnabled), typeof(bool), typeof(ZaltevanListView), false);

        public static readonly BindableProperty EnableScrolledEventProperty =
            BindableProperty.Create(nameof(EnableScrolledEvent), typeof(bool), typeof(ZaltevanListView), false);

        public static readonly BindableProperty IsBounceVerticalEnabledProperty =
            BindableProperty.Create(nameof(IsBounceVerticalEnabled), typeof(bool), typeof(ZaltevanListView), true);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ZaltevanListView), default(Thickness));

        /// <summary>
        /// Switching Data moves the reload subscription from the old source to the new one; see
        /// OnDataChanged.
        /// </summary>
        public static readonly BindableProperty DataProperty =
            BindableProperty.Create(nameof(Data), typeof(IZaltevanListViewData), typeof(ZaltevanListView),
                propertyChanged: (bindable, oldValue, newValue) => ((ZaltevanListView)bindable).OnDataChanged((IZaltevanListViewData)oldValue, (IZaltevanListViewData)newValue));

        /// <summary>
        /// A new CellViews runs ReloadData. With Data set, this gives the rows a fresh ItemsSource;
        /// with Data null it has no effect.
        /// </summary>
        public static readonly BindableProperty CellViewsProperty =
            BindableProperty.Create(nameof(CellViews), typeof(IZaltevanListViewCellViews), typeof(ZaltevanListView),
                propertyChanged: (bindable, oldValue, newValue) => ((ZaltevanListView)bindable).ReloadData());

        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(nameof(Selected), typeof(ICommand), typeof(ZaltevanListView));

        /// <summary>
        /// Maps the bool onto the inherited SeparatorVisibility: true gives Default and false gives
        /// None. The callback runs only on a change, so while the property keeps its default of
        /// true, the base SeparatorVisibility stays as it is.
        /// </summary>
        public static readonly BindableProperty UseDefaultSeparatorProperty =
            BindableProperty.Create(nameof(UseDefaultSeparator), typeof(bool), typeof(ZaltevanListView), true,
                propertyChanged: (bindable, oldValue, newValue) => ((ZaltevanListView)bindable).SeparatorVisibility = (bool)newValue ? SeparatorVisibility.Default : SeparatorVisibility.None);

        public static readonly BindableProperty MultipleTouchEnabledProperty =
            BindableProperty.Create(nameof(MultipleTouchEnabled), typeof(bool), typeof(ZaltevanListView), true);

        /// <summary>
        /// Raised with the list's scroll position when EnableScrolledEvent is set.
        /// </summary>
        public event Action<ZaltevanScrolledEventArgs> OnScrolled = e => { };

        public ZaltevanListView() : this(ListViewCachingStrategy.RetainElement)
        {
        }

        public ZaltevanListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
            // The handlers read AllowSelection, Selected and EnableScrolledEvent at the moment
            // each event fires, so those properties can be changed at any time.
            ItemTapped += HandleItemTapped;
            Scrolled += HandleScrolled;
        }

        public bool AllowSelection
        {
            get => (bool)GetValue(AllowSelectionProperty);
            set => SetValue(AllowSelectionProperty, value);
        }

        public bool IsScreenAreaBottomInsetEnabled
        {
            get => (bool)GetValue(IsScreenAreaBottomInsetEnabledProperty);
            set => SetValue(IsScreenAreaBottomInsetEnabledProperty, value);
        }

        public bool EnableScrolledEvent
        {
            get => (bool)GetValue(EnableScrolledEventProperty);
            set => SetValue(EnableScrolledEventProperty, value);
        }

        public bool IsBounceVerticalEnabled
        {
            get => (bool)GetValue(IsBounceVerticalEnabledProperty);
            set => SetValue(IsBounceVerticalEnabledProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public IZaltevanListViewData Data
        {
            get => (IZaltevanListViewData)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        public IZaltevanListViewCellViews CellViews
        {
            get => (IZaltevanListViewCellViews)GetValue(CellViewsProperty);
            set => SetValue(CellViewsProperty, value);
        }

        public ICommand Selected
        {
            get => (ICommand)GetValue(SelectedProperty);
            set => SetValue(SelectedProperty, value);
        }

        public bool UseDefaultSeparator
        {
            get => (bool)GetValue(UseDefaultSeparatorProperty);
            set => SetValue(UseDefaultSeparatorProperty, value);
        }

        public bool MultipleTouchEnabled
        {
            get => (bool)GetValue(MultipleTouchEnabledProperty);
            set => SetValue(MultipleTouchEnabledProperty, value);
        }

        /// <summary>
        /// The rows of data: section header rows (SectionRow) and items, in list order.
        /// </summary>
        public static IList<object> Rows(IZaltevanListViewData data)
        {
            // Example: three sections holding 2, 0 and 1 items with HiddenFirstSection true give
            // five rows: the 2 items of section 0, SectionRow 1, SectionRow 2, then the item of
            // section 2. An empty section still keeps its header row.
            var rows = new List<object>();
            // data must not be null, and ReloadData calls this only when Data is set.
            // ItemsInSection must return a list, since AddRange throws on null.
            var sections = data.Sections();
            if (sections == null)
            {
                rows.AddRange(data.ItemsInSection(0));
                return rows;
            }

            for (var number = 0; number < sections.Count; number++)
            {
                // Only the header of section 0 can be skipped. Number stays the section's index
                // either way, so SectionRow.Number always equals the index passed to
                // ItemsInSection.
                if (number > 0 || !data.HiddenFirstSection)
                    rows.Add(new SectionRow(sections[number], number));
                rows.AddRange(data.ItemsInSection(number));
            }
            return rows;
        }

        void OnDataChanged(IZaltevanListViewData oldData, IZaltevanListViewData newData)
        {
            // Unsubscribing first stops a replaced source from reloading this list after it has
            // been swapped out.
            if (oldData != null)
                oldData.OnAllDataHasChanged -= ReloadData;
            if (newData != null)
            {
                newData.OnAllDataHasChanged += ReloadData;
                // A template set by the caller is kept, and rows then show through it instead of
                // RowView. The DataRowCell template also stays in place after Data is cleared.
                if (ItemTemplate == null)
                    ItemTemplate = new DataTemplate(() => new DataRowCell(this));
            }
            // Runs even when newData is null, but ReloadData then leaves the current ItemsSource
            // as it was.
            ReloadData();
        }

        void ReloadData()
        {
            if (Data != null)
                ItemsSource = Rows(Data);
        }

        /// <summary>
        /// Builds the view for one row from Rows. A SectionRow goes to GetSectionView with its
        /// number, and any other row goes to GetCellView. convertView is always null, so no
        /// existing view is offered for reuse.
        /// </summary>
        View RowView(object row)
        {
            // Only Android cell views are consulted. With other or no CellViews, or when the
            // result is not a Forms View, a Label is used instead.
            var cellViews = CellViews as IZaltevanListViewAndroidCellViews;
            if (row is SectionRow section)
                return cellViews?.GetSectionView(section.Section, section.Number, null) as View ?? new Label { Text = section.Section.Title };

            // The cast is evaluated only when Android cell views are set, because ?. skips
            // argument evaluation on null. A row of another type then throws InvalidCastException;
            // without cell views it falls back to its ToString text.
            return cellViews?.GetCellView((IZaltevanListViewDataItem)row, null) as View ?? new Label { Text = row?.ToString() };
        }

        void HandleItemTapped(object sender, ItemTappedEventArgs e)
        {
            // With AllowSelection false, SelectedItem is reset to null on every tap, but Selected
            // still runs; the two settings are independent.
            if (!AllowSelection)
                SelectedItem = null;

            // Only IZaltevanListViewDataItem rows reach Selected, so SectionRow and plain
            // ItemsSource rows never do. The == true comparison turns a null command into false.
            if (e.Item is IZaltevanListViewDataItem item && Selected?.CanExecute(item) == true)
                Selected.Execute(item);
        }

        void HandleScrolled(object sender, ScrolledEventArgs e)
        {
            // OnScrolled starts with an empty handler, so raising it needs no null check. With
            // EnableScrolledEvent false, scroll events are dropped.
            if (EnableScrolledEvent)
                OnScrolled(new ZaltevanScrolledEventArgs(e.ScrollX, e.ScrollY));
        }

        /// <summary>
        /// Header row of a section of Data.
        /// </summary>
        public class SectionRow
        {
            public SectionRow(IZaltevanListViewDataSection section, int number)
            {
                Section = section;
                Number = number;
            }

            public IZaltevanListViewDataSection Section { get; }

            public int Number { get; }
        }

        class DataRowCell : ViewCell
        {
            /// <summary>
            /// Back-reference to the owning list, whose RowView and current CellViews build this
            /// cell's view.
            /// </summary>
            readonly ZaltevanListView _listView;

            public DataRowCell(ZaltevanListView listView)
            {
                _listView = listView;
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                // Each time the bound row changes, the view is rebuilt from the list's current
                // CellViews; a null context leaves the cell with no view.
                View = BindingContext == null ? null : _listView.RowView(BindingContext);
            }
        }
    }
}
