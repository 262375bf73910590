/*
 * Plain stack layout whose displayed content is declared entirely in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.Detail.Components
{
    public partial class CompensationNotConnected : StackLayout
    {
        public CompensationNotConnected()
        {
            InitializeComponent();
        }
    }
}
