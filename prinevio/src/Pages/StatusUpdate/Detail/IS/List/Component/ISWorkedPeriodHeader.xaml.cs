/*
 * A StackLayout header view whose content is declared in its paired XAML file.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Localization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.List.Component
{
    public partial class ISWorkedPeriodHeader:StackLayout
    {
        public ISWorkedPeriodHeader()
        {
            // Without this call, none of the XAML-declared children are created or assigned.
            InitializeComponent();
        }
    }
}
