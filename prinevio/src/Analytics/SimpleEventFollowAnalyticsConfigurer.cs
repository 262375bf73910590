using System;
using Autofac;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics
{
    /// <summary>
    /// This class provides a base class to implement event monitoring in page with a simple URS filling approach.
    /// <remarks>
    /// There is currently no enforcement for correct usage. 
    /// However, you MUST declare as public properties every concrete class as StartableBehavior in xaml resource and initialize it using InitializeAfter callback that should be defined in your ViewModel.
    ///
    /// Eg :
    /// <code lang="xml">
    /// 
    ///    -- in xaml resources --
    /// <behaviors:UploadSelectionListAnalyticsConfigurer x:Key="uploadSelectionListAnalyticsConfigurer" />
    /// 
    /// --in xaml main page definition --
    ///  
    ///     <ContentPage.BindingContext>
    ///        -- other viewModel decl if needed
    ///        <vms:UploadSelectionListViewModel InitializeAfter="{Binding Source={StaticResource uploadSelectionListAnalyticsConfigurer}, Path=HandlePageLaunched}">
    ///    </ContentPage.BindingContext>
    /// </code>
    /// </remarks>
    /// </summary>
    /// <typeparam name="TVm"></typeparam>
    public abstract class SimpleEventFollowAnalyticsConfigurer<TVm> : BaseFollowAnalyticsConfigurer<TVm>
    {
        /// <summary>
        /// The event used to notice that user is leaving the page. 
        /// Its screen name is set by the associated concrete class and may not be changed.
        /// </summary>
        public FollowAnalyticsEvent ExitEvent { get; private set; }

        /// <summary>
        /// Name of the screen associted with this configurer.
        /// </summary>
        public string ScreenName { get; set; }

        /// <summary>
        /// Name of the event associated with leaving the page.
        /// </summary>
        public string ExitEventName { get; private set; }

        protected SimpleEventFollowAnalyticsConfigurer(SeldeTo.Analytics.Providers.FollowAnalytics.IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        protected SimpleEventFollowAnalyticsConfigurer()
        {
            // empty constructor for xaml use
        }

        /// <summary>
        /// Initialize the configurer.
        /// It performs essential initialization and configures screen launch and enter events detection.
        /// You also may configure an optionnal go back event handling using goBackKey parameter.
        /// </summary>
        /// <param name="screenName">The associated with this configurer</param>
        /// <param name="exitEventName">The name of the event when leaving the screen</param>
        /// <param name="pageLaunchedKey">Tracker key associated with the page</param>
        /// <param name="goBackKey">Tracker key associated with the go back event</param>
        public virtual void Initialize(String screenName, String exitEventName, string pageLaunchedKey, string goBackKey = null)
        {
	        // Both names must be set before Reset below, which builds ExitEvent from
	        // ExitEventName.
	        ScreenName = screenName;
            ExitEventName = exitEventName;

            // Subscribes to screen entering and exiting; calling Initialize more than once would
            // subscribe the handlers twice.
            base.Initialize();

            RegisterScreen(pageLaunchedKey, HandlePageLaunched);

            if (goBackKey != null)
            {
                RegisterEvent(goBackKey, HandleGoBack);
            }

            // Gives ExitEvent a value before any handler, such as HandleGoBack, writes to it.
            Reset();
        }

        /// <summary>
        /// Event launched when screen is exiting. 
        /// When the associated screen is concerned, it tags event associated with the exit event. 
        /// In all the cases it resets info for further event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
	        // The exiting event fires for every screen, so only this screen's exit is tagged;
	        // other screens leave the collected state alone.
	        if (e.Info.ScreenName == ScreenName)
            {
                TagExitEvent(ExitEvent, e.Info.DestScreenName);
                // A fresh event is needed after tagging so data from this visit is not sent again
                // on the next one.
                Reset();
	        }
        }

        /// <summary>
        /// Launched when screen is launched.  
        /// Reset the state and tags current screen.
        /// </summary>
        /// <param name="vm"></param>
        public virtual void HandlePageLaunched(TVm vm)
        {
            // Discards anything collected before the page was launched again.
            Reset();

            // Without Initialize, ScreenName is null and no screen is tagged.
            if (ScreenName != null)
            {
                FollowAnalytics.TagScreen(ScreenName);
            }
        }

        /// <summary>
        /// Reset this configurer state. 
        /// It creates a new ExitEvent in particular.
        /// </summary>
        public virtual void Reset()
        {
            ExitEvent = new FollowAnalyticsEvent(ExitEventName);
        }

        /// <summary>
        /// Launched when user clicks go back button
        /// </summary>
        /// <param name="vm"></param>
        public virtual void HandleGoBack(TVm vm)
        {
	        // Only the action is set here; the event is sent when the screen is left.
	        ExitEvent.ExitAction = "Back";
        }
    }
}
