/*
 * Contestation page for text answers that carry an optional date period. After building its XAML,
 * it shows the calendar only when the answer has at least one date. With both dates set, the
 * calendar shows that range; with one, it shows that single date.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.Component.Calendar;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.TextPeriod
{
    public partial class PreloadedTextPeriodAttributeContestationPage : PreloadedAttributeContestationPage
    {
        public PreloadedTextPeriodAttributeContestationPage(AttributeContestationPageConfiguration pageConfig) : base(pageConfig)
        {
            InitializeComponent();
            // The as cast yields null for answers that are not text-period attributes, which hides
            // the calendar.
            SetCalendarPeriod(pageConfig.InitialAnswer as ITextPeriodAnswerDetailAttribute);
        }

        private void SetCalendarPeriod(ITextPeriodAnswerDetailAttribute preloadedTextPeriod)
        {
            // Null answers and answers with neither date give false.
            var shouldShowCalendar = preloadedTextPeriod != null && (preloadedTextPeriod.DateBegin.HasValue || preloadedTextPeriod.DateEnd.HasValue);

            Calendar.IsVisible = shouldShowCalendar;
            if (shouldShowCalendar)
            {
                if (preloadedTextPeriod.DateBegin.HasValue && preloadedTextPeriod.DateEnd.HasValue)
                {
                    Calendar.SelectedPeriod = new CalendarViewPeriod(preloadedTextPeriod.DateBegin.Value, preloadedTextPeriod.DateEnd.Value);
                }
                else
                {
                    // Exactly one date is set here, so when DateBegin is null, DateEnd has a
                    // value; for example, only DateEnd set to the 10th gives a period built from
                    // the 10th.
                    var date = preloadedTextPeriod.DateBegin ?? preloadedTextPeriod.DateEnd.Value;
                    Calendar.SelectedPeriod = new CalendarViewPeriod(date);
                }
            }
        }
    }
}
