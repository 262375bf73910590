/*
 * Contract for a dialog's native control: supplies its view, reports completion.
 */
using Android.App;
using Android.Views;

namespace NormeZo.Dialogs.Components
{
    public interface IAndroidDialogComponent
    {
        View GetView();

        void OnComplete();
    }
}
