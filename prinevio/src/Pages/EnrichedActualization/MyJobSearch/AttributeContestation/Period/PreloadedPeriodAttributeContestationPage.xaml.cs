/*
 * A period contestation page that loads its XAML layout, then preselects the calendar range when
 * the configuration's initial answer is a period attribute.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Period
{
	public partial class PreloadedPeriodAttributeContestationPage : PreloadedAttributeContestationPage
	{
		public PreloadedPeriodAttributeContestationPage(AttributeContestationPageConfiguration pageConfig) : base(pageConfig)
		{
			InitializeComponent();

			// The as cast yields null for any other answer type, leaving the calendar unselected.
			SetCalendarPeriod(pageConfig.InitialAnswer as IPeriodAnswerDetailAttribute);
		}

		private void SetCalendarPeriod(IPeriodAnswerDetailAttribute preloadedPeriod)
		{
            if (preloadedPeriod != null)
            {
                // A null end date gives a period starting at DateBegin alone; otherwise both dates
                // bound it.
                Calendar.SelectedPeriod = preloadedPeriod.DateEnd == null
                    ? new Component.Calendar.CalendarViewPeriod(preloadedPeriod.DateBegin)
                    : new Component.Calendar.CalendarViewPeriod(preloadedPeriod.DateBegin, (System.DateTime)preloadedPeriod.DateEnd);
            }
		}
    }
}
