/*
 * Describes one dialog for an IDialogService to render: title, message, style, OK and cancel
 * buttons, extra buttons and components such as prompts. Constructors set only the text and
 * completion callback. The With methods change this same instance and return it, so calls chain,
 * as DialogManager does with WithOkButton and WithCancelButton before passing the config on.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Serilog;
using System.Linq;

namespace NormeZo.Dialogs {
	
	public class DialogConfig {

		public List<DialogButton> OtherButtons { get; private set; } = new List<DialogButton>();

		public List<IDialogComponent> Components { get; private set; } = new List<IDialogComponent>();

		public DialogConfig (String message)
		{
			Message = message;
		}

		public DialogConfig (String message, Action onComplete)
		{
			Message = message;
			OnComplete = onComplete;
		}

		/// <summary>
		/// The task-returning callback is wrapped in an Action so OnComplete keeps a single type.
		/// </summary>
		public DialogConfig (String message, Func<Task> onComplete)
		{
			Message = message;
			OnComplete = delegate {
				onComplete();
			};
		}

		public DialogConfig (String title, String message)
		{
			Title = title;
			Message = message;
		}

		public DialogConfig (String title, String message, Action onComplete)
		{
			Title = title;
			Message = message;
			OnComplete = onComplete;
		}

		public DialogConfig (String title, String message, Func<Task> onComplete)
		{
			Title = title;
			Message = message;
			OnComplete = delegate {
				onComplete();
			};
		}

		/// <summary>
		/// The parameterless WithOkButton and WithCancelButton read these when they are called, so
		/// changing them affects only later calls.
		/// </summary>
		public static String DefaultOkButtonText = "Ok";
		public static String DefaultCancelButtonText = "Cancel";

		public string Style { get; set; }

		public string Title { get; set; }

		public string Message { get; set; }

		public Action OnComplete { get; set; }

		public DialogButton OkButton { get; set; }

		public bool HasOtherButtons {
			get {
				// Also false when the list was replaced by null.
				return OtherButtons != null && OtherButtons.Count > 0;
			}
		}

		public DialogButton CancelButton { get; set; }

		public List<T> GetComponents<T>() {
			// Returns every component that is a T, in the order they were added.
			return Components.FindAll (cp => cp is T).Cast<T> ().ToList ();
		}

		public T GetComponent<T>() {
			// Returns the first component that is a T, in the order they were added.
			return (T)Components.FirstOrDefault (c => c is T);
		}

		public DialogConfig WithTheme(String theme) {
			Style = theme;
			return this;
		}

		public DialogConfig WithOkButton(Action onButtonClick = null) {
			return WithOkButton (DefaultOkButtonText, onButtonClick);
		}

		public DialogConfig WithOkButton(String buttonText, Action onButtonClick = null) {
			// Replaces any earlier OK button, whereas WithOtherButton appends.
			OkButton = new DialogButton (buttonText, onButtonClick);
			return this;
		}

		public DialogConfig WithCancelButton(Action onButtonClick = null) {
			return WithCancelButton (DefaultCancelButtonText, onButtonClick);
		}

		public DialogConfig WithCancelButton(String buttonText, Action onButtonClick = null) {
			CancelButton = new DialogButton (buttonText, onButtonClick);
			return this;
		}

		public DialogConfig WithOtherButton(String buttonText, Action onButtonClick = null) {
			OtherButtons.Add (new DialogButton(buttonText,onButtonClick));
			return this;
		}

		public DialogConfig WithPrompt(String placeholder, Action<String> onComplete) {
			Components.Add (new DialogPrompt (placeholder, onComplete));
			return this;
		}

		public DialogConfig WithPrompt(String placeholder, String text, Action<String> onComplete) {
			Components.Add (new DialogPrompt (placeholder, text, onComplete));
			return this;
		}


	}
}
