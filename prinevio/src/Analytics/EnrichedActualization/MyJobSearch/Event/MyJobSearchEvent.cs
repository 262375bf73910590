/*
 * Accumulates state for the job-search declaration analytics event and flattens it into attributes
 * when the event is emitted. InitializeEvent captures the referential categories, one tracker per
 * category, and the prefilled, preloaded and contested counts from the current declaration.
 * UpdateEvent refreshes tracker answers and the contested count from the view model, and
 * Enter/ExitCategoryScreen time the category screens. AsEvent then closes any screen still open
 * and writes the global attributes plus five attributes per category, whose names embed the
 * category code.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event.Categories;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event
{
    public class MyJobSearchEvent : BaseEnrichedActualizationEvent<MyJobSearchExitActionType>, IMyJobSearchEvent
    {
        internal const string EVENT_NAME = "DAC - Recherche d'emploi";

        internal const string IS_SUCCESSFUL_ATTRIBUTE = "Réussite";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A eu erreur lors enregistrement";
        internal const string CATEGORIES_COUNT_ATTRIBUTE = "Nombre catégories";
        internal const string DISPLAYED_CATEGORIES_ATTRIBUTE = "Catégories";
        internal const string CATEGORY_ELAPSED_TIME_ATTRIBUTE_FORMAT = "Temps passé catégorie {0}";
        internal const string CATEGORY_QUESTIONS_COUNT_ATTRIBUTE_FORMAT = "Nb démarches catégorie {0}";
        internal const string CATEGORY_USER_QUESTIONS_COUNT_ATTRIBUTE_FORMAT = "Nb démarches DE catégorie {0}";
        internal const string CATEGORY_BACK_AND_FORTH_COUNT_ATTRIBUTE_FORMAT = "Nb AR catégorie {0}";
        internal const string CATEGORY_HAS_MODIFIED_ATTRIBUTE_FORMAT = "A modifié catégorie {0}";
        internal const string JOB_PROFILE_COUNT = "Nb métiers recherchés";
        internal const string PRELOADED_JOB_SEARCH_COUNT_ATTRIBUTE = "Nb démarches pré-remplies PE";
        internal const string USER_PREFILLED_JOB_SEARCH_COUNT_ATTRIBUTE= "Nb démarches pré-remplies DE";
        internal const string PRELOADED_JOB_SEARCH_CONTESTED_COUNT= "Nombre signalements";
        internal const string HAS_CLICKED_HELP = "A cliqué sur Aide";

        internal static readonly IDictionary<MyJobSearchExitActionType, string> EXIT_ACTION_MAPPING =
            new Dictionary<MyJobSearchExitActionType, string>
            {
                { MyJobSearchExitActionType.Back, "Back" },
                { MyJobSearchExitActionType.Continue, "Poursuivre" },
                { MyJobSearchExitActionType.SaveAndQuit, "Enregistrer et quitter" },
                { MyJobSearchExitActionType.QuitWithoutSaving, "Quitter sans enregistrer" }
            };
        
        private readonly ICategoryAttributesFactory _categoryAttributesFactory;

        /// <summary>
        /// Set on the first InitializeEvent call; later calls return at once, so the category set
        /// and the counts are captured only once per instance.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Stays 0 if the referential has no categories at the first initialization.
        /// </summary>
        private int _categoriesCount;
        
        /// <summary>
        /// Sorted, so the joined category list does not depend on the referential's order.
        /// </summary>
        private readonly SortedSet<string> _displayedCategories = new SortedSet<string>();
        
        /// <summary>
        /// Keyed by category code. Only codes present here are tracked, and every other entry point
        /// ignores unknown codes.
        /// </summary>
        private readonly IDictionary<string, ICategoryAttributes> _categoryAttributes =
            new Dictionary<string, ICategoryAttributes>();
        
        private int _userPrefilledJobSearchCount;
        private int _preloadedJobSearchCount;
        private int _preloadedJobSearchContestedCount;
        
        /// <summary>
        /// Only ever set to true, so a single help click flags the whole event.
        /// </summary>
        private bool _hasClickedHelp;

        /// <summary>
        /// The default path builds clock-backed trackers; the other constructor lets a caller
        /// supply its own factory.
        /// </summary>
        public MyJobSearchEvent() : this(new CategoryAttributesFactory()) {}

        public MyJobSearchEvent(
            ICategoryAttributesFactory categoryAttributesFactory) :
            base(
                EVENT_NAME,
                ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
            _categoryAttributesFactory = categoryAttributesFactory;
        }

        /// <summary>
        /// Left null, success is reported as N/A rather than false.
        /// </summary>
        public bool? IsSuccessful { get; set; }
        public bool HasBeenOnError { get; set; }
        /// <summary>
        /// Set by callers; left null, it is reported as N/A.
        /// </summary>
        public int? JobProfileProjectCount { get; set; }

        public void InitializeEvent(IDacMyJobSearchCategoriesViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel)
        {
            if (_initialized) return;
            _initialized = true;

            InitializeEvent(viewModel, enrichedActualizationModel.CurrentDeclaration);

            if (enrichedActualizationModel?.MyJobSearchReferential?.Categories is {} categories)
            {
                _categoriesCount = categories.Count;

                // Both collections are rebuilt from the same referential keys, so the tracked
                // codes always match the displayed list.
                _displayedCategories.Clear();
                _categoryAttributes.Clear();
                
                foreach (var category in categories.Keys)
                {
                    _displayedCategories.Add(category);
                    _categoryAttributes.Add(category, _categoryAttributesFactory.Create());
                }
            }
            
            var statement = enrichedActualizationModel?.CurrentDeclaration?.MyJobSearchActions?.QuestionStatement;
            if (statement is {})
            {
                // These three counts come from the declaration as saved; only the contested count
                // is refreshed later, by UpdateEvent.
                _userPrefilledJobSearchCount = statement.GetCountUserFilled();
                _preloadedJobSearchCount = statement.GetCountPreloaded();
                _preloadedJobSearchContestedCount = statement.GetCountPreloadedContested();
                
                if (statement.AnswerDetail is {})
                {
                    foreach (var answerDetail in statement.AnswerDetail)
                    {
                        // Only known categories with non-null answers receive an initial snapshot;
                        // the other trackers report HasModified as null after updates.
                        if (_categoryAttributes.ContainsKey(answerDetail.Key) && answerDetail.Value is {})
                        {
                            _categoryAttributes[answerDetail.Key].Init(answerDetail.Value);
                        }
                    }
                }
            }
        }

        public void UpdateEvent(IDacMyJobSearchCategoriesViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel)
        {
            // Without answer details nothing changes, including the contested count.
            if (viewModel.Question?.AnswerDetail is {})
            {
                foreach (var answerDetail in viewModel.Question.AnswerDetail)
                {
                    if (_categoryAttributes.ContainsKey(answerDetail.Key) && answerDetail.Value is {})
                    {
                        _categoryAttributes[answerDetail.Key].Update(answerDetail.Value);
                    }
                }
                // Overwrites, rather than adds to, the count captured at initialization.
                _preloadedJobSearchContestedCount = viewModel.Question.GetCountPreloadedContested();
            }
        }

        public void UpdateHasClickedHelp()
        {
            _hasClickedHelp = true;
        }

        /// <summary>
        /// Codes outside the referential are ignored. The call must be paired with
        /// ExitCategoryScreen for the time and back-and-forth counts to register.
        /// </summary>
        public void EnterCategoryScreen([NotNull] IReferentialDetail category)
        {
            if (_categoryAttributes.ContainsKey(category.Code))
            {
                _categoryAttributes[category.Code].NotifyScreenEnter();
            }
        }

        public void ExitCategoryScreen([NotNull] IReferentialDetail category)
        {
            if (_categoryAttributes.ContainsKey(category.Code))
            {
                _categoryAttributes[category.Code].NotifyScreenExit();
            }
        }

        /// <summary>
        /// Builds on the base event and adds attributes. It mutates the trackers by closing open
        /// screens, so a second call does not count the same visit twice.
        /// </summary>
        public override FollowAnalyticsEvent AsEvent()
        {
            var followatyticsEvent = base.AsEvent();
            followatyticsEvent.SetNullableBoolean(IS_SUCCESSFUL_ATTRIBUTE, IsSuccessful, "N/A");
            followatyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            followatyticsEvent.SetInt(CATEGORIES_COUNT_ATTRIBUTE, _categoriesCount);
            
            // Example: categories B and A produce A-B; no categories produce N/A.
            followatyticsEvent.SetString(DISPLAYED_CATEGORIES_ATTRIBUTE, _displayedCategories.Count > 0 ? string.Join( "-", _displayedCategories) : "N/A" );
            
            foreach (var keyValuePair in _categoryAttributes)
            {
                var code = keyValuePair.Key;
                var attributes = keyValuePair.Value;

                // Closing here counts the open visit as one back-and-forth and adds its time up to
                // now before the values are read.
                if (keyValuePair.Value.ScreenStatus != CategoryScreenStatus.Exited)
                {
                    attributes.NotifyScreenExit();
                }
                
                // Time is reported in seconds as a double; a total of 1 min 30 s gives 90.
                followatyticsEvent.SetDouble(
                    string.Format(CATEGORY_ELAPSED_TIME_ATTRIBUTE_FORMAT, code),
                    attributes.GetElapsedTime().TotalSeconds);
                followatyticsEvent.SetInt(
                    string.Format(CATEGORY_QUESTIONS_COUNT_ATTRIBUTE_FORMAT, code),
                    attributes.QuestionCount);
                followatyticsEvent.SetInt(
                    string.Format(CATEGORY_USER_QUESTIONS_COUNT_ATTRIBUTE_FORMAT, code),
                    attributes.UserQuestionCount);
                followatyticsEvent.SetInt(
                    string.Format(CATEGORY_BACK_AND_FORTH_COUNT_ATTRIBUTE_FORMAT, code),
                    attributes.BackAndForthCount);
                // N/A is written while HasModified is null, either because no Update has happened
                // yet or because there was no initial snapshot.
                followatyticsEvent.SetNullableBoolean(    
                    string.Format(CATEGORY_HAS_MODIFIED_ATTRIBUTE_FORMAT, code),
                    attributes.HasModified, "N/A");
            }
            
            followatyticsEvent.SetString(JOB_PROFILE_COUNT, StringifyJobProfileProjectCount());
            
            followatyticsEvent.SetInt(USER_PREFILLED_JOB_SEARCH_COUNT_ATTRIBUTE, _userPrefilledJobSearchCount);
            followatyticsEvent.SetInt(PRELOADED_JOB_SEARCH_COUNT_ATTRIBUTE, _preloadedJobSearchCount);
            followatyticsEvent.SetInt(PRELOADED_JOB_SEARCH_CONTESTED_COUNT, _preloadedJobSearchContestedCount);
            
            followatyticsEvent.SetBoolean(HAS_CLICKED_HELP, _hasClickedHelp);
            
            return followatyticsEvent;
        }

        /// <summary>
        /// A null count becomes N/A; otherwise the number is written as text, so 3 gives 3.
        /// </summary>
        private string StringifyJobProfileProjectCount() =>
            JobProfileProjectCount.HasValue ? JobProfileProjectCount.ToString() : "N/A";
    }
}
