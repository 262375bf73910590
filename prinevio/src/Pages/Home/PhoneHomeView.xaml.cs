/*
 * A stack layout that builds its child views from its paired XAML markup when constructed.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home
{
    public partial class PhoneHomeView : StackLayout
    {
        public PhoneHomeView()
        {
            InitializeComponent();
        }
    }
}
