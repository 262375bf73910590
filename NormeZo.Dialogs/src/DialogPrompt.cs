/*
 * Text-input component of a dialog config: placeholder, optional starting text, and a callback
 * that receives the entered string.
 */
using System;

using Serilog;

namespace NormeZo.Dialogs {
	
	public class DialogPrompt : IDialogComponent {

		public DialogPrompt (String placeholder, String text, Action<String> onComplete)
		{
			Text = text;
			Placeholder = placeholder;
			OnComplete = onComplete;
		}

		/// <summary>
		/// Leaves Text null.
		/// </summary>
		public DialogPrompt(String placeholder, Action<String> onComplete) : this(placeholder, null, onComplete) 
		{}

		public String Text { get; private set; }

		public String Placeholder { get; private set; }

		public Action<String> OnComplete { get; private set; }
	}
}
