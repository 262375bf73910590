/*
 * An image that swaps between a normal and a pressed picture, driven by the IsPressed flag. A tap
 * does not flip the flag itself. It raises ToggleChecked with the value the flag would take and
 * hands over a callback. The picture changes only when a subscriber runs that callback, and if
 * nobody subscribes, the tap changes nothing.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    public partial class ToggleButton : Image
    {
        private ImageSource _pressedImageSource;
        private ImageSource _normalImageSource;
        private bool _isPressed;

        public event ToggleChecked ToggleChecked;

        public bool IsPressedEnabled { get; set; }

        public ToggleButton()
        {
            InitializeComponent();
            _isPressed = false;
            IsPressedEnabled = true;
            // Both image sources are still null here, so Source starts null until one of them is
            // assigned.
            updateImage();
        }

        public void onClicked(Object sender, EventArgs args)
        {
            if (IsPressedEnabled)
            {
                // The callback reads IsPressed again when it runs on the main thread. Running it
                // twice therefore toggles twice.
                ToggleChecked?.Invoke(!IsPressed, async () =>
                {
                    await Device.InvokeOnMainThreadAsync(() => { IsPressed = !IsPressed; });
                });
            }
        }

        public bool IsPressed
        {
            get { return _isPressed; }
            set { _isPressed = value; updateImage(); }
        }

        private void updateImage()
        {
            Source = IsPressed ? _pressedImageSource : _normalImageSource;
        }

        public ImageSource PressedImageSource
        {
            get { return _pressedImageSource; }
            set { _pressedImageSource = value; updateImage(); }
        }

        public ImageSource NormalImageSource
        {
            get { return _normalImageSource; }
            set { _normalImageSource = value; updateImage(); }
        }
    }
}
