/*
 * Builds the shared Xamarin.Forms styles for the parts of an action sheet: the rounded white sheet
 * body, a fading shadow strip, the drag handle and the title label. Each style is created once,
 * when the class is first used, and stored in a static readonly field that views apply by
 * reference. The sheet, shadow and drag icon styles target UIContentView, while the title style
 * targets UILabel and builds on the HEADLINE label style.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;

namespace NormeZo.UIComponents.Views.ActionSheets.Internals
{
    internal static class DSActionSheetStyle
    {
        /// <summary>
        /// Static initializers run in declaration order, but each one calls only its own factory,
        /// so the order of these four fields does not matter.
        /// </summary>
        internal static readonly Style DSActionSheetBaseStyle = GetDSActionSheetStyle();

        internal static readonly Style DSActionSheetShadowStyle = GetDSActionSheetShadowStyle();

        internal static readonly Style DSActionSheetDragIconStyle = GetDSActionSheetDragIconStyle();

        internal static readonly Style DSActionSheetTitleStyle = GetDSActionSheetTitleStyle();

        static Style GetDSActionSheetStyle() => new Style(typeof(UIContentView))
        {
            Setters =
            {
                new Setter
                {
                    // A top margin of 80 keeps the sheet 80 units below its container's top edge,
                    // and only the top-left and top-right corners get the radius of 25 because the
                    // two flags are combined with a bitwise OR.
                    Property = UIContentView.MarginProperty,
                    Value = new Thickness(
                            0,
                            80,
                            0,
                            0
                    )
                },
                new Setter
                {
                    Property = UIContentView.BackgroundColorProperty,
                    Value = DesignSystem.DSConstants.WHITE_COLOR
                },
                new Setter
                {
                    Property = UIContentView.BorderRadiusProperty,
                    Value = 25
                },
                new Setter
                {
                    Property = UIContentView.BorderRadiusPositionProperty,
                    Value = CornerRadiusPosition.TopLeft | CornerRadiusPosition.TopRight
                }
            }
        };

        static Style GetDSActionSheetShadowStyle() => new Style(typeof(UIContentView))
        {
            Setters =
            {
                new Setter
                {
                    // This is a 10 unit strip whose vertical gradient runs from BLACK_ROCK_COLOR,
                    // with its alpha scaled by 0.2, to transparent; for example, an opaque start
                    // color ends up with alpha 0.2.
                    Property = UIContentView.HeightRequestProperty,
                    Value = 10
                },
                new Setter
                {
                    Property = UIContentView.BackgroundGradientStartColorProperty,
                    Value = DesignSystem.DSConstants.BLACK_ROCK_COLOR.MultiplyAlpha(0.2)
                },
                new Setter
                {
                    Property = UIContentView.BackgroundGradientEndColorProperty,
                    Value = Color.Transparent
                },
                new Setter
                {
                    Property = UIContentView.BackgroundGradientOrientationProperty,
                    Value = GradientOrientation.Vertical
                }
            }
        };

        static Style GetDSActionSheetDragIconStyle() => new Style(typeof(UIContentView))
        {
            Setters =
            {
                new Setter
                {
                    // Draws a 32 by 8 pill: the radius of 4 is half the height of 8, so the short
                    // ends become full semicircles, and minimum sizes equal to the requests keep
                    // layout from shrinking it.
                    Property = UIContentView.HorizontalOptionsProperty,
                    Value = LayoutOptions.Center
                },
                new Setter
                {
                    Property = UIContentView.WidthRequestProperty,
                    Value = 32
                },
                new Setter
                {
                    Property = UIContentView.MinimumWidthRequestProperty,
                    Value = 32
                },
                new Setter
                {
                    Property = UIContentView.HeightRequestProperty,
                    Value = 8
                },
                new Setter
                {
                    Property = UIContentView.MinimumHeightRequestProperty,
                    Value = 8
                },
                new Setter
                {
                    Property = UIContentView.BorderRadiusProperty,
                    Value = 4
                },
                new Setter
                {
                    Property = UIContentView.BackgroundColorProperty,
                    Value = DesignSystem.DSConstants.ACTIONSHEET_DRAG_ICON_COLOR
                }
            }
        };

        static Style GetDSActionSheetTitleStyle() => new Style(typeof(UILabel))
        {
            BasedOn = DSLabelsStyles.HEADLINE,
            Setters =
            {
                new Setter
                {
                    // Keeps the HEADLINE text settings and centers both the label and its text,
                    // capping it at two lines and truncating the end of the second line with an
                    // ellipsis.
                    Property = View.HorizontalOptionsProperty,
                    Value = LayoutOptions.Center
                },
                new Setter
                {
                    Property = UILabel.MaxLinesProperty,
                    Value = 2
                },
                new Setter
                {
                    Property = Label.LineBreakModeProperty,
                    Value = LineBreakMode.TailTruncation
                },
                new Setter
                {
                    Property = Label.HorizontalTextAlignmentProperty,
                    Value = TextAlignment.Center
                }
            }
        };
    }
}
