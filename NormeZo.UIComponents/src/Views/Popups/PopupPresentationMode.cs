/*
 * How a popup is presented: default or as an action sheet.
 */
namespace NormeZo.UIComponents.Views.Popups
{
	public enum PopupPresentationMode
	{
		Default,
		ActionSheet
	}
}
