/*
 * Content view that acts as dialog content; Show and Dismiss forward to the IDialog assigned to
 * Dialog, which must be set first.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Dialog.DialogContentView.Impl
{
	public class DialogContentView : ContentView, IDialogContentView
	{
		public DialogContentView(Element parent)
		{
			Parent = parent;

		}

		public void Show()
		{
			Dialog.Show();
		}

		public void Dismiss(bool animated)
		{
			Dialog.Dismiss(animated);
		}

		public IDialog Dialog { get; set; }

	}
}
