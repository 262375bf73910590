/*
 * Sends AT Internet screen and action tags for the training and internship pages of the DAC
 * special-situations flow. The constructor stores the facade and registers every tracker key at
 * once, so tagging works only through an instance that has been built. Keys for the editable page
 * pass the view model to a handler that picks the training or internship tag from IsTraining. Keys
 * for the preloaded training page are bound directly to fixed training tags.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship
{
    public class XitiDacTrainingAndInternshipConfigurer
    {
        /// <summary>
        /// Shared by both screen names, so the training and internship screens differ only in their
        /// last segment.
        /// </summary>
        private const string TRAINING_INTERNSHIP_SUB_SUB_CHAPTER = "Formation_stage";

        internal static readonly string TRAINING_SCREEN =
            Screens.Name("DAC", "Situations_particulieres", TRAINING_INTERNSHIP_SUB_SUB_CHAPTER, "Ajout_formation");
        internal static readonly string INTERNSHIP_SCREEN =
            Screens.Name("DAC", "Situations_particulieres", TRAINING_INTERNSHIP_SUB_SUB_CHAPTER, "Ajout_stage");

        /// <summary>
        /// Back tags are sent as navigation actions, while the modify, delete and contest tags are
        /// sent as clicks.
        /// </summary>
        internal static readonly ActionTag CLICK_TRAINING_ON_BACK = Tags.Name("DAC", "Situations_particulieres", "Ajout_formation", "Back").Navigation();
        internal static readonly ActionTag CLICK_INTERNSHIP_ON_BACK = Tags.Name("DAC", "Situations_particulieres", "Ajout_stage", "Back").Navigation();
        internal static readonly ActionTag CLICK_TRAINING_ON_MODIFIED = Tags.Name("DAC", "Situations_particulieres", "Ajout_formation", "Modifier").Click();
        internal static readonly ActionTag CLICK_INTERNSHIP_ON_MODIFIED = Tags.Name("DAC", "Situations_particulieres", "Ajout_stage", "Modifier").Click();
        internal static readonly ActionTag CLICK_TRAINING_ON_DELETED = Tags.Name("DAC", "Situations_particulieres", "Ajout_formation", "Supprimer").Click();
        internal static readonly ActionTag CLICK_INTERNSHIP_ON_DELETED = Tags.Name("DAC", "Situations_particulieres", "Ajout_stage", "Supprimer").Click();

        /// <summary>
        /// Both contest tags use the training segment only, because they are registered just for
        /// the preloaded training tracker, which has no internship variant.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_CONTESTED = Tags.Name("DAC", "Situations_particulieres", "Ajout_formation", "Signaler_erreur").Click();
        internal static readonly ActionTag CLICK_ON_UNCONTESTED = Tags.Name("DAC", "Situations_particulieres", "Ajout_formation", "Annuler_signalement").Click();
        private readonly IAtInternetFacade _atInternet;

        public XitiDacTrainingAndInternshipConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        /// <summary>
        /// The generic registrations resolve the tag at runtime from the view model. The
        /// non-generic ones tie a key to a single screen name or tag.
        /// </summary>
        private void Initialize()
        {
            _atInternet.RegisterScreen<IDacTrainingAndInternshipViewModel>("DacTrainingAndInternshipPageTracker.pageLaunched", HandleOnPageLaunched);
            _atInternet.RegisterEvent<IDacTrainingAndInternshipViewModel>("DacTrainingAndInternshipPageTracker.goBack", OnGoBackClicked);
            _atInternet.RegisterEvent<IDacTrainingAndInternshipViewModel>("DacTrainingAndInternshipPageTracker.onModifiedClickedKey", OnModifiedClicked);
            _atInternet.RegisterEvent<IDacTrainingAndInternshipViewModel>("DacTrainingAndInternshipPageTracker.onDeleteClickedKey", OnDeletedClicked);
            
            // The preloaded training page always reports TRAINING_SCREEN and reuses
            // CLICK_TRAINING_ON_BACK, so its visits and back clicks are counted with those of the
            // editable training page.
            _atInternet.RegisterScreen("DacPreloadedTrainingPageTracker.pageLaunched", TRAINING_SCREEN);
            _atInternet.RegisterEvent("DacPreloadedTrainingPageTracker.goBack", CLICK_TRAINING_ON_BACK);
            _atInternet.RegisterEvent("DacPreloadedTrainingPageTracker.onContestedClicked", CLICK_ON_CONTESTED);
            _atInternet.RegisterEvent("DacPreloadedTrainingPageTracker.onUncontestedClicked", CLICK_ON_UNCONTESTED);
        }

        /// <summary>
        /// IsTraining true tags the screen ending in "Ajout_formation". Any other view model, false
        /// included, tags "Ajout_stage". The three click handlers below make the same choice.
        /// </summary>
        internal void HandleOnPageLaunched(IDacTrainingAndInternshipViewModel vm)
        {
            _atInternet.TagPage(vm.IsTraining ? TRAINING_SCREEN : INTERNSHIP_SCREEN);
        }

        internal void OnGoBackClicked(IDacTrainingAndInternshipViewModel vm)
        {
            _atInternet.TagAction(vm.IsTraining ? CLICK_TRAINING_ON_BACK : CLICK_INTERNSHIP_ON_BACK);
        }

        internal void OnModifiedClicked(IDacTrainingAndInternshipViewModel vm)
        {
            _atInternet.TagAction(vm.IsTraining ? CLICK_TRAINING_ON_MODIFIED : CLICK_INTERNSHIP_ON_MODIFIED);
        }

        internal void OnDeletedClicked(IDacTrainingAndInternshipViewModel vm)
        {
            _atInternet.TagAction(vm.IsTraining ? CLICK_TRAINING_ON_DELETED : CLICK_INTERNSHIP_ON_DELETED);
        }
    }
}
