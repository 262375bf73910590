/*
 * Maps DAC leave-page tracker callbacks to AT Internet page and action tags for three leave kinds:
 * male sick leave, female sick leave and maternity leave. Static fields build three screen names
 * and fifteen action tags, five actions per kind. The constructor registers every callback at
 * once. Three page trackers share the same event handlers, each of which takes the leave's
 * SickAndBirthAnswerDetailType and picks the matching tag with a switch, so one enum value selects
 * the same kind across screens and actions.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.SickAndBirthLeave
{
    public class XitiDacSickAndBirthLeaveConfigurer
    {
        /// <summary>
        /// Used only in the screen names; the action tags below leave this segment out and put the
        /// kind's sub-chapter third.
        /// </summary>
        private const string LEAVE_SUB_SUB_CHAPTER = "Conges";
        /// <summary>
        /// Segment for the male sick-leave kind; SICK_LEAVE_SUB_CHAPTER is the female one, as the
        /// switches pair SickLeaveMale and SickLeaveFemale with them.
        /// </summary>
        private const string MALE_LEAVE_SUB_CHAPTER = "Ajout_arrêt";
        private const string SICK_LEAVE_SUB_CHAPTER = "Ajout_maladie";
        private const string BIRTH_LEAVE_SUB_CHAPTER = "Ajout_naissance";

        #region Screens

        /// <summary>
        /// Screen names take four segments: area, section, LEAVE_SUB_SUB_CHAPTER, then the kind's
        /// sub-chapter.
        /// </summary>
        internal static readonly string SICK_LEAVE_MALE_SCREEN = Screens.Name("DAC", "Situations_particulieres", LEAVE_SUB_SUB_CHAPTER, MALE_LEAVE_SUB_CHAPTER);

        internal static readonly string SICK_LEAVE_FEMALE_SCREEN =
            Screens.Name("DAC", "Situations_particulieres", LEAVE_SUB_SUB_CHAPTER, SICK_LEAVE_SUB_CHAPTER);

        internal static readonly string BIRTH_LEAVE_SCREEN =
            Screens.Name("DAC", "Situations_particulieres", LEAVE_SUB_SUB_CHAPTER, BIRTH_LEAVE_SUB_CHAPTER);

        #endregion

        #region Events

        /// <summary>
        /// Back tags are marked Navigation, while the modify, delete, contest and uncontest tags
        /// are marked Click. Each tag name has area, section, kind sub-chapter and action; e.g. the
        /// birth-leave delete tag is built from DAC, Situations_particulieres, Ajout_naissance and
        /// Supprimer.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_MALE_LEAVE_BACK = Tags.Name("DAC", "Situations_particulieres", MALE_LEAVE_SUB_CHAPTER, "Back").Navigation();

        internal static readonly ActionTag CLICK_ON_SICK_LEAVE_BACK = Tags.Name("DAC", "Situations_particulieres", SICK_LEAVE_SUB_CHAPTER, "Back").Navigation();

        internal static readonly ActionTag CLICK_ON_BIRTH_LEAVE_BACK = Tags.Name("DAC", "Situations_particulieres", BIRTH_LEAVE_SUB_CHAPTER, "Back").Navigation();

        internal static readonly ActionTag CLICK_ON_MALE_LEAVE_MODIFIED = Tags.Name("DAC", "Situations_particulieres", MALE_LEAVE_SUB_CHAPTER, "Modifier").Click();

        internal static readonly ActionTag CLICK_ON_SICK_LEAVE_MODIFIED = Tags.Name("DAC", "Situations_particulieres", SICK_LEAVE_SUB_CHAPTER, "Modifier").Click();

        internal static readonly ActionTag CLICK_ON_BIRTH_LEAVE_MODIFIED = Tags.Name("DAC", "Situations_particulieres", BIRTH_LEAVE_SUB_CHAPTER, "Modifier").Click();

        internal static readonly ActionTag CLICK_ON_MALE_LEAVE_DELETED = Tags.Name("DAC", "Situations_particulieres", MALE_LEAVE_SUB_CHAPTER, "Supprimer").Click();

        internal static readonly ActionTag CLICK_ON_SICK_LEAVE_DELETED = Tags.Name("DAC", "Situations_particulieres", SICK_LEAVE_SUB_CHAPTER, "Supprimer").Click();

        internal static readonly ActionTag CLICK_ON_BIRTH_LEAVE_DELETED = Tags.Name("DAC", "Situations_particulieres", BIRTH_LEAVE_SUB_CHAPTER, "Supprimer").Click();

        /// <summary>
        /// Contest and uncontest tags are reached only through the preloaded-leave tracker keys
        /// registered below.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_MALE_LEAVE_CONTESTED = Tags.Name("DAC", "Situations_particulieres", MALE_LEAVE_SUB_CHAPTER, "Signaler_erreur").Click();

        internal static readonly ActionTag CLICK_ON_SICK_LEAVE_CONTESTED = Tags.Name("DAC", "Situations_particulieres", SICK_LEAVE_SUB_CHAPTER, "Signaler_erreur").Click();

        internal static readonly ActionTag CLICK_ON_BIRTH_LEAVE_CONTESTED = Tags.Name("DAC", "Situations_particulieres", BIRTH_LEAVE_SUB_CHAPTER, "Signaler_erreur").Click();

        internal static readonly ActionTag CLICK_ON_MALE_LEAVE_UNCONTESTED = Tags.Name("DAC", "Situations_particulieres", MALE_LEAVE_SUB_CHAPTER, "Annuler_signalement").Click();

        internal static readonly ActionTag CLICK_ON_SICK_LEAVE_UNCONTESTED = Tags.Name("DAC", "Situations_particulieres", SICK_LEAVE_SUB_CHAPTER, "Annuler_signalement").Click();

        internal static readonly ActionTag CLICK_ON_BIRTH_LEAVE_UNCONTESTED = Tags.Name("DAC", "Situations_particulieres", BIRTH_LEAVE_SUB_CHAPTER, "Annuler_signalement").Click();

        #endregion

        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// Registration happens in the constructor, so the handlers are live as soon as the
        /// instance exists.
        /// </summary>
        public XitiDacSickAndBirthLeaveConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            // The sick-leave page chooses its screen from the view model's gender flag, not from
            // an enum value.
            _atInternet.RegisterScreen<IDacSickLeavePageViewModel>("DacSickLeavePageTracker.pageLaunched", HandleOnSickLeavePageLaunched);
            // The maternity page needs no choice, so it is bound straight to BIRTH_LEAVE_SCREEN
            // with no handler.
            _atInternet.RegisterScreen("DacMaternityLeavePageTracker.pageLaunched", BIRTH_LEAVE_SCREEN);
            // The preloaded page passes the leave kind itself, and
            // HandleOnPreloadedLeavePageLaunched resolves the screen from it.
            _atInternet.RegisterScreen<SickAndBirthAnswerDetailType>("DacPreloadedLeavePageTracker.pageLaunched", HandleOnPreloadedLeavePageLaunched);
            // Every event handler takes the leave kind as its payload, so one handler serves all
            // trackers that raise that action; e.g. goBack from the sick-leave, maternity or
            // preloaded page all reach OnGoBackClicked.
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacSickLeavePageTracker.goBack", OnGoBackClicked);
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacSickLeavePageTracker.leaveModified", OnLeaveModified);
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacSickLeavePageTracker.leaveDeleted", OnLeaveDeleted);
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacMaternityLeavePageTracker.goBack", OnGoBackClicked);
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacMaternityLeavePageTracker.leaveModified", OnLeaveModified);
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacMaternityLeavePageTracker.leaveDeleted", OnLeaveDeleted);
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacPreloadedLeavePageTracker.goBack", OnGoBackClicked);
            // Only the preloaded page raises contest and uncontest; the sick-leave and maternity
            // pages raise modify and delete instead.
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacPreloadedLeavePageTracker.leaveContested", OnLeaveContested);
            _atInternet.RegisterEvent<SickAndBirthAnswerDetailType>("DacPreloadedLeavePageTracker.leaveUncontested", OnLeaveUncontested);
        }

        internal void HandleOnSickLeavePageLaunched(IDacSickLeavePageViewModel viewModel)
        {
            // IsUserFemale true gives the Ajout_maladie screen and false gives the Ajout_arrêt
            // one, matching how the switches map SickLeaveFemale and SickLeaveMale.
            _atInternet.TagPage(viewModel.IsUserFemale ? SICK_LEAVE_FEMALE_SCREEN : SICK_LEAVE_MALE_SCREEN);
        }

        internal void HandleOnPreloadedLeavePageLaunched(SickAndBirthAnswerDetailType type)
        {
            // Any enum value outside the three cases leaves screen at this initial value, and
            // TagPage is still called with it.
            string screen = string.Empty;

            switch (type)
            {
                // The three kinds map to the same screens the sick-leave and maternity pages use,
                // so a preloaded leave is tagged on the screen of its kind.
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    screen = SICK_LEAVE_MALE_SCREEN;
                    break;
                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    screen = SICK_LEAVE_FEMALE_SCREEN;
                    break;
                case SickAndBirthAnswerDetailType.MaternityLeave:
                    screen = BIRTH_LEAVE_SCREEN;
                    break;
            }

            _atInternet.TagPage(screen);
        }

        internal void OnGoBackClicked(SickAndBirthAnswerDetailType type)
        {
            // ActionTag.Default is kept for any unmatched kind, and TagAction is still called with
            // it rather than skipped.
            ActionTag actionTag = ActionTag.Default;

            // Example: SickLeaveFemale selects CLICK_ON_SICK_LEAVE_BACK, built from the
            // Ajout_maladie segment and Back.
            switch (type)
            {
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    actionTag = CLICK_ON_MALE_LEAVE_BACK;
                    break;
                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    actionTag = CLICK_ON_SICK_LEAVE_BACK;
                    break;
                case SickAndBirthAnswerDetailType.MaternityLeave:
                    actionTag = CLICK_ON_BIRTH_LEAVE_BACK;
                    break;
            }

            _atInternet.TagAction(actionTag);
        }

        internal void OnLeaveModified(SickAndBirthAnswerDetailType type)
        {
            // Same pattern as OnGoBackClicked, with one tag per kind and Default otherwise; e.g.
            // MaternityLeave yields CLICK_ON_BIRTH_LEAVE_MODIFIED.
            ActionTag actionTag = ActionTag.Default;

            switch (type)
            {
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    actionTag = CLICK_ON_MALE_LEAVE_MODIFIED;
                    break;
                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    actionTag = CLICK_ON_SICK_LEAVE_MODIFIED;
                    break;
                case SickAndBirthAnswerDetailType.MaternityLeave:
                    actionTag = CLICK_ON_BIRTH_LEAVE_MODIFIED;
                    break;
            }

            _atInternet.TagAction(actionTag);
        }

        internal void OnLeaveDeleted(SickAndBirthAnswerDetailType type)
        {
            // MaternityLeave yields CLICK_ON_BIRTH_LEAVE_DELETED, whose last segment is Supprimer.
            ActionTag actionTag = ActionTag.Default;

            switch (type)
            {
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    actionTag = CLICK_ON_MALE_LEAVE_DELETED;
                    break;
                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    actionTag = CLICK_ON_SICK_LEAVE_DELETED;
                    break;
                case SickAndBirthAnswerDetailType.MaternityLeave:
                    actionTag = CLICK_ON_BIRTH_LEAVE_DELETED;
                    break;
            }

            _atInternet.TagAction(actionTag);
        }

        internal void OnLeaveContested(SickAndBirthAnswerDetailType type)
        {
            // Contested tags end in Signaler_erreur; the kind-to-sub-chapter pairing here is the
            // same as in the other four handlers.
            ActionTag actionTag = ActionTag.Default;

            switch (type)
            {
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    actionTag = CLICK_ON_MALE_LEAVE_CONTESTED;
                    break;
                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    actionTag = CLICK_ON_SICK_LEAVE_CONTESTED;
                    break;
                case SickAndBirthAnswerDetailType.MaternityLeave:
                    actionTag = CLICK_ON_BIRTH_LEAVE_CONTESTED;
                    break;
            }

            _atInternet.TagAction(actionTag);
        }

        internal void OnLeaveUncontested(SickAndBirthAnswerDetailType type)
        {
            // Uncontest tags end in Annuler_signalement, with the same kind pairing and Default
            // fallback as the other handlers.
            ActionTag actionTag = ActionTag.Default;

            switch (type)
            {
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    actionTag = CLICK_ON_MALE_LEAVE_UNCONTESTED;
                    break;
                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    actionTag = CLICK_ON_SICK_LEAVE_UNCONTESTED;
                    break;
                case SickAndBirthAnswerDetailType.MaternityLeave:
                    actionTag = CLICK_ON_BIRTH_LEAVE_UNCONTESTED;
                    break;
            }

            _atInternet.TagAction(actionTag);
        }
    }
}
