/*
 * Direction of an action sheet pan: none, down or up.
 */
namespace NormeZo.UIComponents.Views.ActionSheets.Internals
{
    internal enum DSActionSheetPanDirection
    {
        None,
        Down,
        Up
    }
}
