/*
 * Holds the colors, font, padding, maximum width and separator settings for drawing a picker cell;
 * every property except Identifier can be set freely after construction.
 */
using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Picker.Styles
{
    public class PickerCellViewStyle
    {
        public PickerCellViewStyle()
        {
            // A fresh GUID is made for each instance, so two styles with equal settings still get
            // different identifiers, and the value never changes afterwards.
            Identifier = Guid.NewGuid().ToString();
        }

        public string Identifier { get; private set; }

        public Color BackgroundColor { get; set; }

        public double ContainerMaxWidth { get; set; }
        public Color ContainerNormalColor { get; set; }
        public Color ContainerSelectedColor { get; set; }
        public Color ContainerPressedColor { get; set; }

        public Color LabelTextNormalColor { get; set; }
        public Color LabelTextSelectedColor { get; set; }
        public Color LabelTextPressedColor { get; set; }

        public Thickness LabelPadding { get; set; }

        public Font LabelFont { get; set; }

        public Color SeparatorColor { get; set; }

        public double SeparatorHeight { get; set; }
    }
}
