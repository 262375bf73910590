/*
 * Turns a DialogPrompt into a text box that starts with the prompt's text and shows its
 * placeholder as a hint, and hands the typed text back to the prompt's OnComplete callback when
 * the dialog completes.
 */
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace NormeZo.Dialogs.Components
{
    public class TextFieldComponentFactory : IAndroidDialogComponentFactory
    {
        public IAndroidDialogComponent Create(IDialogComponent cp, Activity activity)
        {
            // The cast throws InvalidCastException for any component that is not a DialogPrompt;
            // DialogService registers this factory only under that type.
            return new TextFieldAndroidComponent((DialogPrompt)cp, activity);
        }

        private class TextFieldAndroidComponent : IAndroidDialogComponent
        {
            private DialogPrompt _prompt;
            private EditText _view;

            public TextFieldAndroidComponent(DialogPrompt prompt, Activity activity)
            {
                _prompt = prompt;

                _view = new EditText(activity);
                _view.SetRawInputType(InputTypes.ClassText);

                _view.Hint = prompt.Placeholder;
                _view.Text = prompt.Text;
            }

            public View GetView()
            {
                return _view;
            }

            public void OnComplete()
            {
                // Reads the text at completion time, so edits made after construction are
                // reported.
                if (_prompt.OnComplete != null) _prompt.OnComplete(_view.Text);
            }
        }
    }
}
