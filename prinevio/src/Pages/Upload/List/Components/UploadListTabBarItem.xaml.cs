/*
 * Shows one tab of the upload list's tab bar: a label titled through the bindable Title, which
 * also carries the UploadListTab value it stands for. Whenever the inherited IsSelected changes,
 * the label's style is swapped between the selected and unselected entries looked up in the item's
 * Resources, so the owning tab bar only has to flip IsSelected.
 */
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.List.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadListTabBarItem : SelectableContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            "Title",
            typeof(string),
            typeof(UploadListTabBarItem),
            propertyChanging : (bindable, oldValue, newValue) =>
            {
                // The title is pushed into the label from propertyChanging, so the label shows the
                // new text before the bindable value is stored.
                var tabBarItem = (UploadListTabBarItem)bindable;
                tabBarItem.UpdateItemTitle((string)newValue);
            });

        public static readonly BindableProperty TabProperty = BindableProperty.Create(
            "Tab",
            typeof(UploadListTab),
            typeof(UploadListTabBarItem),
            defaultValue: UploadListTab.UploadSent);

        public UploadListTabBarItem()
        {
            // The initial style is applied after InitializeComponent because the label must
            // already exist.
            InitializeComponent();
            UpdateSelectedState();
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        void UpdateItemTitle(string title) => ItemTitle.Text = title;

        public UploadListTab Tab
        {
            get => (UploadListTab)GetValue(TabProperty);
            set => SetValue(TabProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only IsSelected changes restyle the label; other property notifications just pass
            // through to the base class.
            if (propertyName == IsSelectedProperty.PropertyName)
            {
                UpdateSelectedState();
            }
        }

        void UpdateSelectedState()
        {
            // Style keys come from UploadListTabBarStyles, so the item's resources must hold both
            // keys for this lookup to succeed.
            var styleKey = IsSelected ? UploadListTabBarStyles.SELECTED_TITLE : UploadListTabBarStyles.UNSELECTED_TITLE;
            ItemTitle.Style = (Style) Resources[styleKey];
        }
    }
}
