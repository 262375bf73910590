/*
 * Footer view whose whole content is built from its XAML markup by InitializeComponent.
 */
using prinevio.Sources.Pages.Component;

namespace prinevio.Sources.Pages.Upload.List.Components
{
    public partial class UploadListFooterView : FooterStackLayout
    {
        public UploadListFooterView()
        {
            InitializeComponent();
        }
    }
}
