/*
 * Header stack layout built from XAML that exposes its named TabBar element as a typed property.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.List.Components
{
    public partial class UploadListHeaderView : StackLayout
    {
        public UploadListHeaderView()
        {
            InitializeComponent();
        }

        public UploadListTabBarView TabBarView => TabBar;
    }
}
