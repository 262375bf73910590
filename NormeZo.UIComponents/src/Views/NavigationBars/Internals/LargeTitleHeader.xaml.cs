/*
 * Draws a large title header whose bindable properties forward each new value onto elements built
 * in the XAML: the title label, the background layout and the footnote container. Setting
 * IsFootnoteVisible shows or hides the footnote container with an animation, using the
 * ChangeVisibility extension. HandleOpacityWithAnimation separately fades the whole header in or
 * out. Both animations last 200 ms.
 */
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Views.NavigationBars.Internals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LargeTitleHeader : ContentView
    {
        /// <summary>
        /// Passed to ChangeVisibility so that showing or hiding the footnote is animated rather
        /// than instant.
        /// </summary>
        private const bool ANIMATED = true;
        private const uint ANIMATION_DURATION = 200;

        /// <summary>
        /// The change callback copies each new value straight onto TextLabel, so the label always
        /// shows the latest Text.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(LargeTitleHeader), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => ((LargeTitleHeader)bindable).TextLabel.Text = (string)newValue);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LargeTitleHeader), Color.Black, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => ((LargeTitleHeader)bindable).TextLabel.TextColor = (Color)newValue);

        public static readonly BindableProperty BackColorProperty =
            BindableProperty.Create(nameof(BackColor), typeof(Color), typeof(LargeTitleHeader), Color.Transparent, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => ((LargeTitleHeader)bindable).BackLayout.BackgroundColor = (Color)newValue);

        public static readonly BindableProperty FootnoteContentProperty =
            BindableProperty.Create(nameof(FootnoteContent), typeof(View), typeof(LargeTitleHeader), null, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => ((LargeTitleHeader)bindable).FootnoteContainer.Content = (View)newValue);

        /// <summary>
        /// Changes go through UpdateFootnoteVisibility so that they are animated instead of applied
        /// directly.
        /// </summary>
        public static readonly BindableProperty IsFootnoteVisibleProperty =
            BindableProperty.Create(nameof(IsFootnoteVisible), typeof(bool), typeof(LargeTitleHeader), false, BindingMode.OneWay, null,
                (bindable, oldValue, newValue) => ((LargeTitleHeader)bindable).UpdateFootnoteVisibility((bool)newValue));

        public LargeTitleHeader()
        {
            // Builds TextLabel, BackLayout and FootnoteContainer, which the property callbacks
            // write to.
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color BackColor
        {
            get => (Color)GetValue(BackColorProperty);
            set => SetValue(BackColorProperty, value);
        }

        public View FootnoteContent
        {
            get => (View)GetValue(FootnoteContentProperty);
            set => SetValue(FootnoteContentProperty, value);
        }

        public bool IsFootnoteVisible
        {
            get => (bool)GetValue(IsFootnoteVisibleProperty);
            set => SetValue(IsFootnoteVisibleProperty, value);
        }

        public void HandleOpacityWithAnimation(bool isVisible)
        {
            // The tween value v runs from 0 to 1. When showing, opacity follows v. When hiding, it
            // follows 1 - v, so at v = 0.25 the opacity is 0.75.
            var animation = new Animation(v =>
            {
                if (isVisible)
                {
                    Opacity = v;
                }
                else
                {
                    Opacity = 1 - v;
                }
            }, 0, 1);

            // Ticks every 16 ms for 200 ms, about 12 frames. The finish callback ignores its
            // cancelled flag, so the final opacity is set to exactly 1 or 0 in every case.
            animation.Commit(this, "anim", 16, ANIMATION_DURATION, null, (a, b) =>
            {
                if (isVisible)
                {
                    Opacity = 1;
                }
                else
                {
                    Opacity = 0;
                }
            });
        }

        void UpdateFootnoteVisibility(bool isVisible)
        {
            // Uses Easing.SinInOut over the shared 200 ms duration.
            FootnoteContainer.ChangeVisibility(isVisible, ANIMATED, ANIMATION_DURATION, Easing.SinInOut, null);
        }
    }
}
