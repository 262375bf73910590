/*
 * A BoxView whose appearance comes from its XAML, which the constructor loads.
 */
using NormeZo.CrossDevice.LifeCycle;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Constants.UIConstants;

namespace prinevio.Sources.Pages.Home.Candidate
{
    public partial class LineSeparator : BoxView
    {
        public LineSeparator()
        {
            InitializeComponent();
        }
    }
}
