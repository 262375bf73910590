/*
 * Label and click action of one dialog button, set once at construction; the action may be null.
 */
using System;

using Serilog;

namespace NormeZo.Dialogs {
	
	public class DialogButton : IDialogComponent {
		
		public DialogButton (String text, Action onClick)
		{
			Text = text;
			OnClick = onClick;
		}

		public Action OnClick { get; private set; }

		public string Text { get; private set; }

	}
}
