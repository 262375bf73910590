/*
 * Public popup action sheet whose XAML child content goes into ActionSheetContent; all other
 * behavior is inherited.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.Views.ActionSheets.Internals;
using NormeZo.UIComponents.Views.Popups;

namespace NormeZo.UIComponents.Views.ActionSheets
{
    [ContentProperty(nameof(ActionSheetContent))]
    public class DSActionSheet : InternalDSActionSheet, IPopup
    {
    }
}
