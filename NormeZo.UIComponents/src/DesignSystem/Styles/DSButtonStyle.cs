/*
 * Defines the shared Style objects for the design-system buttons and for the labels placed inside
 * them. Each button kind gets a control style that sets size, padding, corner radius, background
 * and content opacity. It also gets one or more label styles that start from a DSLabelsStyles
 * type-ramp entry through BasedOn and then override alignment, truncation or color. The fields are
 * static readonly, so each is built once and the same instance is handed to every control that
 * uses it.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.Views.Labels;
using NormeZo.UIComponents.Views.ContentViews;

namespace NormeZo.UIComponents.DesignSystem.Styles
{
    /// <summary>
    /// None of these fields reads another field of this class, so their textual order does not
    /// affect initialization.
    /// </summary>
    static class DSButtonStyle
    {

        /// <summary>
        /// Primary button is 56 units tall with corner radius 10 and the summer sky fill, and
        /// PressedContentOpacity is 0.6. No DisabledContentOpacity is set, so that property keeps
        /// the control's own value.
        /// </summary>
        internal static readonly Style DSPrimaryButtonStyle = new Style(typeof(DSPrimaryButton))
        {
            Setters = {
                new Setter { Property = DSPrimaryButton.HeightRequestProperty, Value = 56 },
                new Setter { Property = DSPrimaryButton.PaddingProperty, Value = new Thickness(12,0) },
                new Setter { Property = DSPrimaryButton.BorderRadiusProperty, Value = 10 },
                new Setter { Property = DSPrimaryButton.BackgroundColorProperty, Value = DSConstants.SUMMER_SKY_COLOR },
                new Setter { Property = DSPrimaryButton.PressedContentOpacityProperty, Value = 0.6 }
            }
        };


        /// <summary>
        /// Title label of the primary button. HEADLINE supplies font family, size 17 and line
        /// height 19, and the setters here replace HEADLINE's TEXT_COLOR_100 with white.
        /// Xamarin.Forms rejects a BasedOn style whose target type is not UILabel or one of its
        /// ancestors, so HEADLINE's UIBaseLabel target must stay compatible.
        /// </summary>
        internal static readonly Style DSPrimaryButtonTextStyle = new Style(typeof(UILabel))
        {
            BasedOn = DSLabelsStyles.HEADLINE,
            Setters = {
                new Setter { Property = UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.MaxLinesProperty, Value = 1 },
                new Setter { Property = UILabel.LineBreakModeProperty, Value = LineBreakMode.TailTruncation },
                new Setter { Property = UILabel.TextColorProperty, Value = DSConstants.WHITE_COLOR },
            }
        };


        /// <summary>
        /// Second line of the primary button, with the same overrides as the title but built on
        /// SUBHEAD, so it is size 14 with line height 16, in white.
        /// </summary>
        internal static readonly Style DSPrimaryButtonSubTextStyle = new Style(typeof(UILabel))
        {
            BasedOn = DSLabelsStyles.SUBHEAD,
            Setters = {
                new Setter { Property = UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.MaxLinesProperty, Value = 1 },
                new Setter { Property = UILabel.LineBreakModeProperty, Value = LineBreakMode.TailTruncation },
                new Setter { Property = UILabel.TextColorProperty, Value = DSConstants.WHITE_COLOR },
            }
        };


        /// <summary>
        /// Secondary button has the same height, padding and radius as the primary one but an alice
        /// grey fill. It is the only button style here that sets DisabledContentOpacity, at 0.3.
        /// </summary>
        internal static readonly Style DSSecondaryButtonStyle = new Style(typeof(DSSecondaryButton))
        {
            Setters = {
                new Setter { Property = DSSecondaryButton.HeightRequestProperty, Value = 56 },
                new Setter { Property = DSSecondaryButton.PaddingProperty, Value = new Thickness(12,0) },
                new Setter { Property = DSSecondaryButton.BorderRadiusProperty, Value = 10 },
                new Setter { Property = DSSecondaryButton.BackgroundColorProperty, Value = DSConstants.ALICE_GREY_COLOR },
                new Setter { Property = DSSecondaryButton.PressedContentOpacityProperty, Value = 0.6 },
                new Setter { Property = DSSecondaryButton.DisabledContentOpacityProperty, Value = 0.3 }
            }
        };


        /// <summary>
        /// Secondary title sets only alignment, so BODY's TEXT_COLOR_100, size 16 and line height
        /// 22 apply unchanged. MaxLines and LineBreakMode are left to the label's own values, so
        /// this style does not limit a long title to one line.
        /// </summary>
        internal static readonly Style DSSecondaryButtonTextStyle = new Style(typeof(UILabel))
        {
            BasedOn = DSLabelsStyles.BODY,
            Setters = {
                new Setter { Property = UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
            }
        };


        /// <summary>
        /// Second line of the secondary button uses SUBHEAD text kept to one truncated line. Its
        /// color is not overridden, so it stays TEXT_COLOR_100 instead of the white used on the
        /// primary button.
        /// </summary>
        internal static readonly Style DSSecondaryButtonSubTextStyle = new Style(typeof(UILabel))
        {
            BasedOn = DSLabelsStyles.SUBHEAD,
            Setters = {
                new Setter { Property = UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.MaxLinesProperty, Value = 1 },
                new Setter { Property = UILabel.LineBreakModeProperty, Value = LineBreakMode.TailTruncation },
            }
        };


        /// <summary>
        /// Tertiary button reuses the DSSecondaryButton control but has no BasedOn link to
        /// DSSecondaryButtonStyle. Height, padding, radius and disabled opacity are therefore not
        /// set by this style; only the transparent background and the 0.6 pressed opacity are.
        /// </summary>
        internal static readonly Style DSTertiaryButtonStyle = new Style(typeof(DSSecondaryButton))
        {
            Setters = {
                new Setter { Property = DSSecondaryButton.BackgroundColorProperty, Value = Color.Transparent },
                new Setter { Property = DSSecondaryButton.PressedContentOpacityProperty, Value = 0.6 },
            }
        };


        /// <summary>
        /// Tertiary label uses SUBHEAD metrics, with the color lowered from SUBHEAD's
        /// TEXT_COLOR_100 to TEXT_COLOR_80, and sets no line limit.
        /// </summary>
        internal static readonly Style DSTertiaryButtonTextStyle = new Style(typeof(UILabel))
        {
            BasedOn = DSLabelsStyles.SUBHEAD,
            Setters = {
                new Setter { Property = UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.TextColorProperty, Value = DSConstants.TEXT_COLOR_80},
            }
        };


        /// <summary>
        /// Small button sets no HeightRequest, unlike the 56-unit primary and secondary styles. It
        /// has radius 8 and the summer sky fill it shares with the primary button.
        /// </summary>
        internal static readonly Style DSSmallButtonStyle = new Style(typeof(DSSmallButton))
        {
            Setters = {
                new Setter { Property = DSSecondaryButton.PaddingProperty, Value = new Thickness(16,12) },
                new Setter { Property = DSSecondaryButton.BorderRadiusProperty, Value = 8 },
                new Setter { Property = DSSecondaryButton.BackgroundColorProperty, Value = DSConstants.SUMMER_SKY_COLOR },
                new Setter { Property = DSSecondaryButton.PressedContentOpacityProperty, Value = 0.6 },
            }
        };


        /// <summary>
        /// Small button label uses SUBHEAD metrics, centered and in white; like the tertiary label
        /// it sets no line limit.
        /// </summary>
        internal static readonly Style DSSmallButtonTextStyle = new Style(typeof(UILabel))
        {
            BasedOn = DSLabelsStyles.SUBHEAD,
            Setters = {
                new Setter { Property = UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = UILabel.TextColorProperty, Value = DSConstants.WHITE_COLOR },
            }
        };

    }
}
