using System;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Button drawn by the platform from ZaltevanNativeButtonProperties. A tap runs Command (when
    /// it can execute) and raises Clicked; here the text is a Label and the tap a
    /// TapGestureRecognizer, for a Forms platform without the native renderer.
    /// </summary>
    public class ZaltevanNativeButton : ZaltevanNativeButtonProperties
    {
        public event Action Clicked = () => { };

        public ZaltevanNativeButton()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Children.Add(label);

            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(SendClicked) });
        }

        /// <summary>
        /// What the platform does on a tap; a disabled button ignores it.
        /// </summary>
        public void SendClicked()
        {
            if (!IsEnabled)
                return;

            if (Command?.CanExecute(CommandParameter) == true)
                Command.Execute(CommandParameter);

            Clicked();
        }
    }
}
