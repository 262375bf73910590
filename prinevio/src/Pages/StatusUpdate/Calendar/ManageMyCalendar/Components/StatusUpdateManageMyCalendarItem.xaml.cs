/*
 * Code-behind for a XAML-defined calendar item view deriving from ZaltevanStackLayout;
 * construction only loads its markup.
 */
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar.Components
{
    public partial class StatusUpdateManageMyCalendarItem : ZaltevanStackLayout
    {
        public StatusUpdateManageMyCalendarItem()
        {
            // Builds the views declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
