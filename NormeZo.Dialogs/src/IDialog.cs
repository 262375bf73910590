/*
 * Handle to a shown dialog, used to close it.
 */
namespace NormeZo.Dialogs {
	public interface IDialog
	{
		void Dismiss (bool animated = false);
	}
}
