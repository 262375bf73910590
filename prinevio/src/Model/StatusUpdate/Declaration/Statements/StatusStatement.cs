/*
 * Models one question of a status-update declaration: its texts, the user's answer, the owning
 * declaration and a typed form model holding the details. The abstract class carries the shared
 * text and answer state. The generic subclass creates the detail event with new T() and forwards
 * LoadDefaultValues and IsModified to it. Clone and CopyFrom keep the event separate from the
 * source.
 */
using System.ComponentModel;
using prinevio.Sources.Model.Exceptions;
using prinevio.Sources.Model.Form;
using ErrorsChangedEventArgs = System.ComponentModel.DataErrorsChangedEventArgs;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Statements
{
    public abstract class StatusStatement : PeModelBase, IStatusStatement
    {
		public const string PROPERTY_NAME_ANSWER = "Answer";
        public const string PROPERTY_NAME_DECLARATION_EVENT = "DeclarationEvent";
		protected string _question;
		protected string _questionDetail;
		protected string _questionDetailAccessible;
		protected string _help;
		protected string _helpTitle;
		protected AnswerState _answer;
		protected IUserStatusDeclaration _declaration;

		public IUserStatusDeclaration Declaration => _declaration;

		public string Question => _question;

		public string QuestionDetail => _questionDetail;

        /// <summary>
        /// Uses explicit accessible text when present, otherwise QuestionDetail run through
        /// FormatAccessible. The result is null when both are null.
        /// </summary>
        public string QuestionDetailAccessible => _questionDetailAccessible ?? _questionDetail?.FormatAccessible();

        public string Help => _help;

		public string HelpTitle => _helpTitle;

        /// <summary>
        /// The setter raises PROPERTY_NAME_ANSWER on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public AnswerState Answer 
        { 
            get { return _answer; }
            set 
            {
                _answer = value;
                OnPropertyChanged(PROPERTY_NAME_ANSWER);
            }
        }

		public abstract void LoadDefaultValues();

		public abstract bool IsModified { get; }
	}
		
    public class StatusStatement<T> : StatusStatement, IStatusStatement<T>
        where T : IFormModel, new()
    {
		private T _declarationEvent;

        /// <summary>
        /// Every new statement starts NOT_ANSWERED with a default-constructed event.
        /// </summary>
        public StatusStatement(string question, string questionDetail, string help, string helpTitle, IUserStatusDeclaration declaration)
        {
            _question = question;
            _questionDetail = questionDetail;
            _help = help;
            _helpTitle = helpTitle;
            _answer = AnswerState.NOT_ANSWERED;
			_declaration = declaration;
			_declarationEvent = new T();
        }

		public T DeclarationEvent
		{
			get { return _declarationEvent; }
			set 
            { 
                _declarationEvent = value; 
                OnPropertyChanged(PROPERTY_NAME_DECLARATION_EVENT);
            }
		}

        /// <summary>
        /// Resets only the event. Answer keeps its current value.
        /// </summary>
        public override void LoadDefaultValues()
		{
			DeclarationEvent.LoadDefaultValues();
		}

		public override bool IsModified => DeclarationEvent.IsModified;

		/// <summary>
		/// MemberwiseClone shares the texts, the answer and the declaration reference. The event is
		/// then replaced by its own clone, so editing the clone's details leaves this statement
		/// unchanged.
		/// </summary>
		public object Clone()
		{
			var clone = (StatusStatement<T>)MemberwiseClone();
			clone.DeclarationEvent = (T)DeclarationEvent.Clone();
			return clone;
		}

        /// <summary>
        /// Copies into the existing event object, keeping its identity and subscribers, instead of
        /// replacing it. Texts and answer are written to fields, so no property-change notification
        /// is raised. The declaration and the accessible text are not copied.
        /// </summary>
        public void CopyFrom(IStatusStatement<T> statusStatement)
        {
            _declarationEvent.CopyFrom(statusStatement.DeclarationEvent);
			_question = statusStatement.Question;
			_questionDetail = statusStatement.QuestionDetail;
			_help = statusStatement.Help;
			_helpTitle = statusStatement.HelpTitle;
			_answer = statusStatement.Answer;
        }
	}
}
