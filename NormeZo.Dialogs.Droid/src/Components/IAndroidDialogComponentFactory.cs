/*
 * Builds the Android control for one dialog component inside an activity.
 */
using Android.App;

namespace NormeZo.Dialogs.Components
{
    public interface IAndroidDialogComponentFactory
    {
        IAndroidDialogComponent Create(IDialogComponent cp, Activity activity);
    }
}
