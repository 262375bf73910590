/*
 * Routes the suggestions page's tracker notifications into one suggestions event that the base
 * configurer holds, built by the given factory and tied to the screen name passed to the base
 * constructor. RegisterTracker wires one screen notification and six click notifications. The
 * launch handler tags the screen and fills the event from the view model and declaration. Each
 * click handler only records an exit action on that event. The close and later clicks of the
 * download and open variants share handlers, so the exit action alone does not tell the two
 * variants apart.
 */
using System;
using prinevio.Sources.Analytics.Event;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Suggestions.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.Suggestions;

namespace prinevio.Sources.Analytics.Suggestions
{
    public class FollowSuggestionsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ISuggestionsEvent>
    {
        internal const string SCREEN = "DAC Suggestions";

        /// <summary>
        /// The short constructor supplies a factory that creates a fresh SuggestionsEvent; the
        /// second one lets a caller pass any other factory.
        /// </summary>
        public FollowSuggestionsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics, () => new SuggestionsEvent())
        { }

        public FollowSuggestionsAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            Func<ISuggestionsEvent> eventFactory
            ) : base(followAnalytics, eventFactory, SCREEN)
        { }

        protected override void RegisterTracker()
        {
            // The screen registration is typed so the launch handler receives both the view model
            // and the enriched declaration.
            FollowAnalytics.RegisterScreen<ISuggestionsViewModel, IEnrichedActualizationDeclaration>("SuggestionsPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("SuggestionsPageTracker.closeDownloadClicked", OnCloseClicked);
            FollowAnalytics.RegisterEvent("SuggestionsPageTracker.clickDownloadClicked", OnDownloadClicked);
            FollowAnalytics.RegisterEvent("SuggestionsPageTracker.laterDownloadClicked", OnLaterClicked);
            // Same handler as closeDownloadClicked, so both variants record the Close action.
            FollowAnalytics.RegisterEvent("SuggestionsPageTracker.closeOpenClicked", OnCloseClicked);
            FollowAnalytics.RegisterEvent("SuggestionsPageTracker.clickOpenClicked", OnOpenClicked);
            FollowAnalytics.RegisterEvent("SuggestionsPageTracker.laterOpenClicked", OnLaterClicked);
        }

        internal void OnPageLaunched(ISuggestionsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            FollowAnalytics.TagScreen(SCREEN);
            // Runs after the screen tag, filling the event with data from the page before any exit
            // action is set on it.
            Event.InitializeEvent(viewModel, declaration);
        }

        internal void OnCloseClicked() => Event.SetExitAction(SuggestionsExitActionType.Close);

        internal void OnDownloadClicked() => Event.SetExitAction(SuggestionsExitActionType.Download);

        internal void OnOpenClicked() => Event.SetExitAction(SuggestionsExitActionType.Open);

        internal void OnLaterClicked() => Event.SetExitAction(SuggestionsExitActionType.Later);
    }
}
