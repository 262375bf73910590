/*
 * Sends the DAC confirmation page to Follow Analytics. RegisterTracker binds five page-tracker
 * keys to handlers, and each handler receives the page's view model. The launch handler tags the
 * screen and initializes the shared Event from the view model and its declaration. The next,
 * terminate and Android-back handlers refresh that Event from the current declaration and then
 * record how the page was left. The PDF handler only flags the download. Every handler works on
 * the one Event exposed by the base class, so later handlers act on what the launch handler set up
 * for that visit.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.EnrichedActualization.Confirmation.Event;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation;
using System;

namespace prinevio.Sources.Analytics.EnrichedActualization.Confirmation
{
    public class FollowDacConfirmationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IDacConfirmationEvent>
    {
        internal const string DAC_CONFIRMATION_SCREEN = "DAC Confirmation";

        /// <summary>
        /// Passes a factory that creates a new DacConfirmationEvent. The second constructor accepts
        /// any factory, so a different IDacConfirmationEvent can be supplied.
        /// </summary>
        public FollowDacConfirmationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics): this(followAnalytics, () => new DacConfirmationEvent())
        {
        }

        public FollowDacConfirmationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IDacConfirmationEvent> eventFactory) : base(followAnalytics, eventFactory, DAC_CONFIRMATION_SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IDacConfirmationViewModel>("DacConfirmationPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<IDacConfirmationViewModel>("DacConfirmationPageTracker.nextButtonClickedKey", OnNextButtonClicked);
            // The validationDone key is the one that maps to the Terminate exit action.
            FollowAnalytics.RegisterEvent<IDacConfirmationViewModel>("DacConfirmationPageTracker.validationDone", OnTerminateClicked);
            FollowAnalytics.RegisterEvent<IDacConfirmationViewModel>("DacConfirmationPageTracker.androidBackKey", OnAndroidBackClicked);
            FollowAnalytics.RegisterEvent<IDacConfirmationViewModel>("DacConfirmationPageTracker.pdfDownloadedKey", OnPdfDownloaded);
        }

        internal void OnPageLaunched(IDacConfirmationViewModel viewModel)
        {
            FollowAnalytics.TagScreen(DAC_CONFIRMATION_SCREEN);
            Event.InitializeEvent(viewModel, viewModel.Declaration);
        }

        internal void OnNextButtonClicked(IDacConfirmationViewModel viewModel)
        {
            Event.UpdateEvent(viewModel.Declaration);
            Event.SetExitAction(DacConfirmationExitActionType.Justificatories);
        }

        internal void OnTerminateClicked(IDacConfirmationViewModel viewModel)
        {
            Event.UpdateEvent(viewModel.Declaration);
            Event.SetExitAction(DacConfirmationExitActionType.Terminate);
        }

        internal void OnAndroidBackClicked(IDacConfirmationViewModel viewModel)
        {
            Event.UpdateEvent(viewModel.Declaration);
            Event.SetExitAction(DacConfirmationExitActionType.AndroidGoBack);
        }

        internal void OnPdfDownloaded(IDacConfirmationViewModel viewModel)
        {
            Event.MarkPdfDownloaded();
        }
    }
}
