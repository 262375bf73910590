/*
 * Connects the maintain-registration page's tracker keys to a MaintainRegistrationEvent and the
 * enriched-actualization model. On page launch it tags the screen and initializes the event from
 * the model, which stores the baseline statement. The four exit handlers each set the exit action
 * first and then call UpdateEvent with the current view model, so the event reflects what the
 * screen shows when the user leaves. Two further callbacks record the save outcome and whether
 * saving hit an error. If an exit fires before any launch, the event has no baseline and reports
 * no modifications.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using System;
using prinevio.Sources.Analytics.EnrichedActualization.MaintainRegistration.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration;

namespace prinevio.Sources.Analytics.EnrichedActualization.MaintainRegistration
{
    public class FollowDacMaintainRegistrationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IMaintainRegistrationEvent>
    {
	    internal const string MAINTAIN_REGISTRATION_SCREEN = "DAC Validation Maintien Inscription";

        /// <summary>
        /// Read at launch for the current declaration and passed again on every update.
        /// </summary>
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        public FollowDacMaintainRegistrationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel) :
            this(followAnalytics, enrichedActualizationModel, () => new MaintainRegistrationEvent())
        { }

        /// <summary>
        /// The two-argument constructor delegates here with a factory that creates a
        /// MaintainRegistrationEvent.
        /// </summary>
        public FollowDacMaintainRegistrationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel,
            Func<IMaintainRegistrationEvent> eventFactory) : base(followAnalytics,
            eventFactory,
            MAINTAIN_REGISTRATION_SCREEN)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        protected override void RegisterTracker()
        {
	        FollowAnalytics.RegisterScreen<IDacMaintainRegistrationViewModel>("DacMaintainRegistrationPageTracker.pageLaunched",
		        OnPageLaunched);
	        FollowAnalytics.RegisterEvent<IDacMaintainRegistrationViewModel>("DacMaintainRegistrationPageTracker.goBack",
		        OnBackClicked);
	        FollowAnalytics.RegisterEvent<IDacMaintainRegistrationViewModel>("DacMaintainRegistrationPageTracker.continueClicked",
		        OnContinueClicked);
	        FollowAnalytics.RegisterEvent<IDacMaintainRegistrationViewModel>("DacMaintainRegistrationPageTracker.closePopupSaveAndQuitClicked",
		        OnClosePopupSaveAndQuitClicked);
	        FollowAnalytics.RegisterEvent<IDacMaintainRegistrationViewModel>("DacMaintainRegistrationPageTracker.closePopupQuitWithoutSavingClicked",
		        OnClosePopupQuitWithoutSavingClicked);
	        // This key delivers a bool saying whether saving succeeded, in addition to the view
	        // model.
	        FollowAnalytics.RegisterEvent<IDacMaintainRegistrationViewModel, bool>("DacMaintainRegistrationPageTracker.maintainRegistrationSaved",
		        OnMaintainRegistrationSaved);
	        FollowAnalytics.RegisterEvent<IDacMaintainRegistrationViewModel>("DacMaintainRegistrationPageTracker.maintainRegistrationHadError",
		        OnSaveMaintainRegistrationHadError);
        }

	    /// <summary>
	    /// Tags the screen first. Repeated launches are harmless for the event, because
	    /// InitializeEvent ignores every call after the first.
	    /// </summary>
	    internal void OnPageLaunched(IDacMaintainRegistrationViewModel viewModel)
	    {
		    FollowAnalytics.TagScreen(MAINTAIN_REGISTRATION_SCREEN);

		    Event.InitializeEvent(viewModel,
			    _enrichedActualizationModel);
	    }

	    /// <summary>
	    /// The exit action is set before UpdateEvent. Both steps run on every exit, so the event
	    /// always carries the last exit and the view model state at that moment.
	    /// </summary>
	    internal void OnBackClicked(IDacMaintainRegistrationViewModel viewModel)
	    {
		    Event.SetExitAction(MaintainRegistrationExitActionType.Back);

		    Event.UpdateEvent(viewModel,
			    _enrichedActualizationModel);
	    }

	    internal void OnContinueClicked(IDacMaintainRegistrationViewModel viewModel)
	    {
		    Event.SetExitAction(MaintainRegistrationExitActionType.Continue);

		    Event.UpdateEvent(viewModel,
			    _enrichedActualizationModel);
	    }

	    internal void OnClosePopupSaveAndQuitClicked(IDacMaintainRegistrationViewModel viewModel)
	    {
		    Event.SetExitAction(MaintainRegistrationExitActionType.SaveAndQuit);

		    Event.UpdateEvent(viewModel,
			    _enrichedActualizationModel);
	    }

	    internal void OnClosePopupQuitWithoutSavingClicked(IDacMaintainRegistrationViewModel viewModel)
	    {
		    Event.SetExitAction(MaintainRegistrationExitActionType.QuitWithoutSaving);

		    Event.UpdateEvent(viewModel,
			    _enrichedActualizationModel);
	    }

	    /// <summary>
	    /// Stores the result as given. If this key never fires, IsSuccessful stays null and is
	    /// reported as "N/A".
	    /// </summary>
	    internal void OnMaintainRegistrationSaved(IDacMaintainRegistrationViewModel viewModel,
		    bool success)
	    {
		    Event.IsSuccessful = success;
	    }

	    /// <summary>
	    /// Only ever sets the flag to true; nothing in this class resets it, so one error marks the
	    /// whole event.
	    /// </summary>
	    internal void OnSaveMaintainRegistrationHadError(IDacMaintainRegistrationViewModel viewModel)
	    {
		    Event.HasBeenOnError = true;
	    }
    }
}
