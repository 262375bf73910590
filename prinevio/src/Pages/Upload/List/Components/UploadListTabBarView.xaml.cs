/*
 * Lays out one tab item per UploadListTab value in equal grid columns, with an underline that
 * slides under the selected tab. Clicking an item runs a shared command that sets the two-way
 * SelectedTab. Its change callback then flips IsSelected on every item and moves the underline.
 * Size changes recompute the underline because its width and offset come from the container width.
 * Dispose detaches that size handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Extensions;
using NormeZo.Utils.Commands;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.List.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadListTabBarView : PatchedAbsoluteLayout, IDisposable
    {
        /// <summary>
        /// Tabs without an entry here get an empty title instead of failing.
        /// </summary>
        readonly static Dictionary<UploadListTab, string> _tabNames = new Dictionary<UploadListTab, string>{
            { UploadListTab.UploadArchived, AppResources.UploadListArchivedTabLabel },
            { UploadListTab.UploadSent, AppResources.UploadListSentTabLabel },
        };

        public static readonly BindableProperty SelectedTabProperty = BindableProperty.Create(
            "SelectedTab",
            typeof(UploadListTab),
            typeof(UploadListTabBarView),
            defaultValue: UploadListTab.UploadSent,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (BindableObject bindable, object oldValue, object newValue) =>
            {
                // Setting SelectedTab from code, from a binding or from the click command all
                // reach this callback, so selection and the underline follow every change.
                var tabBarView = (UploadListTabBarView)bindable;
                tabBarView.UpdateSelectedTab((UploadListTab)newValue);
            });
        bool disposedValue;
        ExclusiveCommand<UploadListTab> _selectItemCommand;
        int TabBarItemCount { get; set; }

        public UploadListTabBarView()
        {
            InitializeComponent();
            InitializeTabItems();
            // The change callback does not run for the default value, so the starting selection is
            // applied by hand here.
            UpdateSelectedTab(SelectedTab);

            SizeChanged += HandleTabBarSizeChanged;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposedValue flag makes repeated Dispose calls harmless, so the handler is
            // detached only once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    SizeChanged -= HandleTabBarSizeChanged;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void InitializeTabItems()
        {
            // Columns follow the enum's declared order, and the count is stored for the underline
            // width calculation.
            var tabTypes = Enum.GetValues(typeof(UploadListTab));
            TabBarItemCount = tabTypes.Length;
            // The grid gets its columns before the items are placed into them.
            PrepareGridDefinition(TabBarItemCount);
            var columIndex = 0;
            foreach (UploadListTab type in tabTypes)
            {
                var item = new UploadListTabBarItem
                {
                    ClickedCommand = SelectItemCommand,
                    ClickedCommandParameter = type,
                    Tab = type,
                    Title = _tabNames.ContainsKey(type) ? _tabNames[type] : string.Empty
                };
                TabItemsContainer.Children.Add(item, columIndex, 0);
                columIndex++;
            }
        }

        void PrepareGridDefinition(int columnCount)
        {
            var columnsDefinition = new ColumnDefinitionCollection();
            for (int i = 0; i < columnCount; i++)
            {
                columnsDefinition.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            TabItemsContainer.ColumnDefinitions = columnsDefinition;
        }

        public UploadListTab SelectedTab
        {
            get => (UploadListTab)GetValue(SelectedTabProperty);
            set => SetValue(SelectedTabProperty, value);
        }

        void UpdateSelectedTab(UploadListTab selectedTab)
        {
            foreach (var item in TabItemsContainer.Children)
            {
                if (item is UploadListTabBarItem tabBarItem)
                {
                    // Exactly the item whose Tab matches is marked selected, and the rest are
                    // cleared.
                    tabBarItem.IsSelected = tabBarItem.Tab == selectedTab;
                }
            }

            UpdateTabUnderline();
        }

        ICommand SelectItemCommand =>
            _selectItemCommand ?? (_selectItemCommand = new ExclusiveCommand<UploadListTab>(
                (tab) => SelectedTab = tab));

        void HandleTabBarSizeChanged(object sender, EventArgs e)
        {
            // Remeasuring and repositioning on each resize keeps the underline matched to the new
            // column widths.
            InvalidateMeasure();
            UpdateTabUnderline();
        }

        void UpdateTabUnderline()
        {
            // For example, a 400-wide container with 2 tabs gives itemWidth 200, an underline
            // width of 150 and an offset of 25 + 1*200 = 225 for a tab whose value is 1. That
            // centers the underline with 25 on each side. With zero tabs, itemWidth is 0.
            var itemWidth = TabBarItemCount == 0 ? 0.0 : TabItemsUnderlineContainer.Width / TabBarItemCount;
            SelectedTabUnderline.WidthRequest = itemWidth - 50;
            // The offset multiplies the tab's integer value by the column width, so enum values
            // must equal their column indexes, starting at 0.
            SelectedTabUnderline.Animator().TranslateTo(25 + (int)SelectedTab * itemWidth, 0);
        }
    }
}
