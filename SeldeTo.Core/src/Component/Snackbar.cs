/*
 * A content view with two commands: a tap anywhere on it runs TouchUpCommand through a bound tap
 * recognizer, and calling Dismiss runs DismissCommand.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace SeldeTo.Core.Component
{
    /// <summary>
    /// View shown by the snackbar service: a tap runs TouchUpCommand, and Dismiss runs
    /// DismissCommand.
    /// </summary>
    public class Snackbar : ContentView
    {
        public static readonly BindableProperty TouchUpCommandProperty =
            BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(Snackbar), null);

        public static readonly BindableProperty DismissCommandProperty =
            BindableProperty.Create(nameof(DismissCommand), typeof(ICommand), typeof(Snackbar), null);

        public Snackbar()
        {
            var tapGesture = new TapGestureRecognizer();
            // Binding with this view as source keeps the recognizer following TouchUpCommand when
            // it is replaced later. A null command makes a tap do nothing.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(TouchUpCommand), source: this));
            GestureRecognizers.Add(tapGesture);
        }

        public ICommand TouchUpCommand
        {
            get { return (ICommand)GetValue(TouchUpCommandProperty); }
            set { SetValue(TouchUpCommandProperty, value); }
        }

        public ICommand DismissCommand
        {
            get { return (ICommand)GetValue(DismissCommandProperty); }
            set { SetValue(DismissCommandProperty, value); }
        }

        public void Dismiss()
        {
            // A null or disabled DismissCommand makes Dismiss do nothing. The command always gets
            // a null parameter.
            if (DismissCommand != null && DismissCommand.CanExecute(null))
            {
                DismissCommand.Execute(null);
            }
        }
    }
}
