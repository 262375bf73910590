/*
 * Builds the FollowAnalytics event for the DAC maintain-registration validation step.
 * InitializeEvent runs once and stores the model's current statement as a baseline, along with
 * whether that statement was already answered. Each later UpdateEvent reads the view model's
 * answer and reason and compares its question against the baseline to set the modified flag and
 * the list of changed fields. AsEvent writes all of this, plus the save outcome set from outside,
 * as attributes, using "N/A" where a value is missing. ModifiedFields keeps the changed field
 * names sorted and joins them with "-".
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration;

namespace prinevio.Sources.Analytics.EnrichedActualization.MaintainRegistration.Event
{
    public class MaintainRegistrationEvent : BaseEnrichedActualizationEvent<MaintainRegistrationExitActionType>, IMaintainRegistrationEvent
    {
        internal const string EVENT_NAME = "DAC - Validation - Maintien inscription";
        internal const string HAS_MAINTAIN_REGISTRATION_ATTRIBUTE = "Maintien inscription";
        internal const string REASON_ATTRIBUTE = "Motif arrêt";
        internal const string IS_SUCCESSFUL_ATTRIBUTE = "Réussite";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A eu erreur lors enregistrement";
        internal const string IS_MODIFIED_ATTRIBUTE = "A modifié";
        internal const string MODIFIED_FIELDS_ATTRIBUTE = "Champs modifiés";
        internal const string HAS_USER_PREFILLED_MAINTAIN_REGISTRATION_ATTRIBUTE = "Pré-remplissage DE";


        /// <summary>
        /// The exit-action labels are handed to the base class through ValueWrapper.FromMapping, so
        /// every exit action set on this event needs an entry here.
        /// </summary>
        internal static readonly IDictionary<MaintainRegistrationExitActionType,string> EXIT_ACTION_MAPPING = new Dictionary<MaintainRegistrationExitActionType, string>()
        {
            { MaintainRegistrationExitActionType.Back , "Back" },
			{ MaintainRegistrationExitActionType.Continue, "Poursuivre" },
            { MaintainRegistrationExitActionType.SaveAndQuit, "Enregistrer et quitter"},
            { MaintainRegistrationExitActionType.QuitWithoutSaving, "Quitter sans enregistrer"}
        };

	    internal ModifiedFields ModifiedFields { get; }

	    /// <summary>
	    /// Guards InitializeEvent, so a second page launch cannot replace the baseline taken at the
	    /// first one.
	    /// </summary>
	    private bool _initialized;
        private bool? _hasMaintainRegistration;
        private string _reason;
        private bool _isModified;
        private bool _hasUserPreFilledMaintainRegistration;
        /// <summary>
        /// Baseline for IsModified and ModifiedFields. It stays null until InitializeEvent runs,
        /// and both comparisons then report nothing changed.
        /// </summary>
        private IMaintainRegistrationStatement _savedStatement;

        public MaintainRegistrationEvent() :
            base(EVENT_NAME,
                ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
	        ModifiedFields = new ModifiedFields();
        }

        public bool? IsSuccessful { get; set; }

        public bool HasBeenOnError { get; set; }

        public void InitializeEvent(IDacMaintainRegistrationViewModel viewModel,
            IEnrichedActualizationModel enrichedActualizationModel)
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            base.InitializeEvent(viewModel,
                enrichedActualizationModel.CurrentDeclaration);

            // The value returned by Clone is what later answers are compared against.
            _savedStatement = enrichedActualizationModel.CurrentDeclaration.MaintainRegistration.QuestionStatement.Clone();


            // True when the statement already had an answer or its detail was marked modified
            // before the user acted on this screen.
            _hasUserPreFilledMaintainRegistration = _savedStatement.Answer != AnswerState.NOT_ANSWERED || _savedStatement.AnswerDetail.IsModified ;
        }

        public void UpdateEvent(IDacMaintainRegistrationViewModel viewModel,
            IEnrichedActualizationModel enrichedActualizationModel)
        {
            // The result is nullable, and a null value is reported as "N/A" by AsEvent.
            _hasMaintainRegistration = ConvertAnswerStateToBool(viewModel.Answer);
            _reason = viewModel.Question.AnswerDetail.Reason.Value;

			// A first answer does not count as a change. If the baseline was NOT_ANSWERED and the
			// user picks an answer, IsModified returns false.
			_isModified = IsModified(viewModel.Question,_savedStatement);
	        ModifiedFields.Update(viewModel, _savedStatement);
        }

        /// <summary>
        /// Adds this step's attributes to the base event. A null IsSuccessful or null registration
        /// answer becomes "N/A", and so does a blank or whitespace reason.
        /// </summary>
        public override FollowAnalyticsEvent AsEvent()
        {
            var analyticsEvent = base.AsEvent();
            analyticsEvent.SetNullableBoolean(IS_SUCCESSFUL_ATTRIBUTE, IsSuccessful, "N/A");
            analyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            analyticsEvent.SetNullableBoolean(HAS_MAINTAIN_REGISTRATION_ATTRIBUTE, _hasMaintainRegistration, "N/A");
            analyticsEvent.SetString(REASON_ATTRIBUTE, string.IsNullOrWhiteSpace(_reason) ? "N/A" : _reason);
            analyticsEvent.SetBoolean(IS_MODIFIED_ATTRIBUTE, _isModified);
	        analyticsEvent.SetString(MODIFIED_FIELDS_ATTRIBUTE, ModifiedFields.ToString());
            analyticsEvent.SetBoolean(HAS_USER_PREFILLED_MAINTAIN_REGISTRATION_ATTRIBUTE, _hasUserPreFilledMaintainRegistration);
            return analyticsEvent;
        }

        /// <summary>
        /// True only when a baseline exists, it was answered, and it is not Equal to the current
        /// statement.
        /// </summary>
        private bool IsModified(IEnrichedActualizationStatement statement, IEnrichedActualizationStatement savedStatement)
        {
            return savedStatement != null && savedStatement.Answer != AnswerState.NOT_ANSWERED && !savedStatement.Equals(statement);
        }
    }

	/// <summary>
	/// Holds the names of the fields that differ between the current question and the baseline, for
	/// the "Champs modifiés" attribute.
	/// </summary>
	public class ModifiedFields
	{
		private const string VALUES_SEPARATOR = "-";

		internal const string RESPONSE_FIELD = "réponse";
		internal const string DATE_FIELD = "date";
		internal const string REASON_FIELD = "motif";

		public IEnumerable<string> Values => _values;

		/// <summary>
		/// SortedSet drops duplicates and keeps the names in order, so the same changes always give
		/// the same string. For example, date and reason changes give "date-motif".
		/// </summary>
		private readonly SortedSet<string> _values = new SortedSet<string>();

		public void Update(IDacMaintainRegistrationViewModel viewModel, IEnrichedActualizationStatement<MaintainRegistrationAnswerDetail> savedStatement)
		{
			// Recomputed from scratch on each call, so a field the user changes back to its saved
			// value drops out of the list.
			_values.Clear();


			// Uses the same rule as IsModified: nothing is recorded without a view model question
			// or a baseline, or when the baseline was unanswered.
			if (viewModel?.Question != null && savedStatement != null && savedStatement.Answer != AnswerState.NOT_ANSWERED)
			{
				if (!Equals(viewModel.Question.Answer, savedStatement.Answer))
				{
					_values.Add(RESPONSE_FIELD);
				}

				// The date counts as changed if either its value or its defined flag differs. For
				// example, clearing the date while the value stays the same still adds "date".
				if (!Equals(viewModel.Question.AnswerDetail.StartDate.Value, savedStatement.AnswerDetail.StartDate.Value)
                    || !Equals(viewModel.Question.AnswerDetail.IsStartDateDefined, savedStatement.AnswerDetail.IsStartDateDefined))
				{
					_values.Add(DATE_FIELD);
				}

				if (!Equals(viewModel.Question.AnswerDetail.Reason.Value, savedStatement.AnswerDetail.Reason.Value))
				{
					_values.Add(REASON_FIELD);
				}
			}
		}

		public override string ToString()
		{
			// An empty set is reported as "N/A" rather than an empty string.
			if (!Values.Any())
			{
				return "N/A";
			}

			return string.Join(VALUES_SEPARATOR, Values);
		}
	}
}
