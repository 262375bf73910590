/*
 * Declares the summary page view model. It exposes the title, expiry date, period text with an
 * accessible variant, visibility flags for the job search and maintain registration summaries, and
 * continue and edit commands. Init prepares the page.
 */
using System;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary
{
    public interface IDacSummaryViewModel : IPeViewModelBase
    {
        string PageTitle { get; }
        DateTime ExpiryDate { get; }
        string PeriodText { get; }
        string PeriodTextAccessibilityName { get; }
        bool IsJobSearchSummaryVisible { get; }
        bool IsMaintainRegistrationSummaryVisible { get; }

        ICommand ContinueCommand { get; }
        ICommand EditCommand { get; }

        void Init();
    }
}
