/*
 * Defines shared Xamarin.Forms Style objects as static readonly fields, each pairing a target
 * control type with a list of Setters that assign colors, fonts, sizes, borders and paddings. Some
 * styles build on others through BasedOn: the time-slot selected view builds on the time-slot
 * view, and both navigation bar variants build on the empty navigation bar. Static field
 * initializers run in the order they are written, so each base style must stay above the styles
 * that point to it through BasedOn. The colors come from UIConstants, UIConstantsV2 and
 * DSConstants together.
 */
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Res;
using SeldeTo.Core.Component;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Constants
{
    public static class StylesConstantsV2
    {
        /// <summary>
        /// The toggle shows white text on the summer sky selector for the chosen side, and night
        /// rider text for both the unselected side and the opposite side; it has a 1-unit white
        /// smoke border and a corner radius of 12.
        /// </summary>
        public static readonly Style DEAF_ASSISTANCE_TOGGLE_BUTTON = new Style(typeof(YesNoButton))
        {
            Setters =
            {
                new Setter { Property = YesNoButton.SeparatorColorProperty, Value = UIConstants.LIGHT_BLUE },
                new Setter { Property = YesNoButton.SelectorColorProperty, Value = UIConstantsV2.SUMMER_SKY_COLOR },
                new Setter { Property = YesNoButton.TextButtonSelectedColorProperty, Value = UIConstants.PRIMARY_WHITE_COLOR },
                new Setter { Property = YesNoButton.TextButtonUnselectedColorProperty, Value = UIConstants.NIGHT_RIDER_COLOR },
                new Setter { Property = YesNoButton.TextButtonOppositeSelectedColorProperty, Value = UIConstants.NIGHT_RIDER_COLOR },
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = UIConstantsV2.ALICE_GREY_COLOR },
                new Setter { Property = UIContentView.BorderColorProperty, Value = UIConstants.WIHTE_SMOKE_COLOR },
                new Setter { Property = UIContentView.BorderWidthProperty, Value = 1 },
                new Setter { Property = UIContentView.BorderRadiusProperty, Value = 12 }
            }
        };

		/// <summary>
		/// A uniform Thickness of 12 pads all four sides by 12. The pressed opacity of 0.6 matches
		/// the day slot and time slot styles below.
		/// </summary>
		public static readonly Style AGENCY_ITEM_CONTENT_VIEW = new Style(typeof(ClickableContentView))
		{
			Setters =
			{
				new Setter { Property = Layout.PaddingProperty, Value = new Thickness(12d) },
				new Setter
				{
					Property = UIContentView.BorderRadiusProperty,
					Value = 10
				},
				new Setter
				{
					Property = ClickableContentView.BackgroundColorProperty,
					Value = DSConstants.ALICE_GREY_COLOR
				},
				new Setter
				{
					Property = ClickableContentView.PressedContentOpacityProperty,
					Value = 0.6
				}
			}
		};

		public static readonly Style DAY_SLOT_CONTENT_VIEW = new Style(typeof(ClickableContentView))
		{
			Setters =
			{
				new Setter
				{
					// The four-value Thickness is left, top, right, bottom, so the content gets 20
					// on the left, 28 above and below, and 16 on the right.
					Property = Layout.PaddingProperty,
					Value = new Thickness(20d, 28d, 16d, 28d)
				},
				new Setter
				{
					Property = UIContentView.BorderRadiusProperty,
					Value = 10
				},
				new Setter
				{
					Property = ClickableContentView.BackgroundColorProperty,
					Value = UIConstantsV2.ALICE_GREY_COLOR
				},
				new Setter
				{
					Property = ClickableContentView.PressedContentOpacityProperty,
					Value = 0.6
				}
			}
		};

		public static readonly Style DAY_SLOT_AVAILABILITY_COLOR_BOX_VIEW = new Style(typeof(UIContentView))
		{
			Setters =
			{
				new Setter
				{
					// A 16 by 16 box with a corner radius of 8, half its side, draws as a circle;
					// the fill color is not set here, so the code that uses this style supplies
					// it.
					Property = VisualElement.HeightRequestProperty,
					Value = 16
				},
				new Setter
				{
					Property = VisualElement.WidthRequestProperty,
					Value = 16
				},
				new Setter
				{
					Property = UIContentView.BorderRadiusProperty,
					Value = 8
				}
			}
		};

		public static readonly Style TIME_SLOT_CONTAINER = new Style(typeof(UIContentView))
		{
			Setters =
			{
				new Setter
				{
					// The two-value Thickness is horizontal then vertical: a margin of 12 on the
					// left and right, and none on the top or bottom.
					Property = View.MarginProperty,
					Value = new Thickness(12d, 0d)
				},
				new Setter
				{
					Property = UIContentView.BorderRadiusProperty,
					Value = 12
				},
				new Setter
				{
					Property = UIContentView.BorderRadiusPositionProperty,
					Value = CornerRadiusPosition.Full
				},
				new Setter
				{
					Property = VisualElement.BackgroundColorProperty,
					Value = UIConstantsV2.SOLITUDE_COLOR
				}
			}
		};

		/// <summary>
		/// Base style for an unselected time slot: a fixed 70 by 32 box with a corner radius of 8
		/// on the app background color.
		/// </summary>
		public static readonly Style TIME_SLOT_CONTENT_VIEW = new Style(typeof(ClickableContentView))
		{
			Setters =
			{
				new Setter
				{
					Property = VisualElement.HeightRequestProperty,
					Value = 32
				},
				new Setter
				{
					Property = VisualElement.WidthRequestProperty,
					Value = 70
				},
				new Setter
				{
					Property = UIContentView.BorderRadiusProperty,
					Value = 8
				},
				new Setter
				{
					Property = ClickableContentView.BackgroundColorProperty,
					Value = DSConstants.BACKGROUND_COLOR_APP
				},
				new Setter
				{
					Property = ClickableContentView.PressedContentOpacityProperty,
					Value = 0.6
				}
			}
		};

		/// <summary>
		/// Takes the height, width, radius and pressed opacity from the time slot style. It changes
		/// only the background, so resizing the base style resizes both states.
		/// </summary>
		public static readonly Style TIME_SLOT_SELECTED_CONTENT_VIEW = new Style(typeof(ClickableContentView))
		{
			BasedOn = TIME_SLOT_CONTENT_VIEW,
			Setters =
			{
				new Setter
				{
					// Summer sky marks the selected slot. If this initializer ran before the base
					// style's, BasedOn would receive null, so the base style must stay declared
					// above it.
					Property = ClickableContentView.BackgroundColorProperty,
					Value = DSConstants.SUMMER_SKY_COLOR
				}
			}
		};
		/// <summary>
		/// Unlike the other styles this one is internal. It keeps the design-system body label
		/// settings and changes only the text color to white and the font to semi-bold.
		/// </summary>
		internal static readonly Style TIME_SLOT_SELECTED_LABEL = new Style(typeof(UIBaseLabel))
		{
			BasedOn = DSStyles.DS_BASELABEL_BODY,
			Setters = 
			{
				new Setter { Property = Label.TextColorProperty, Value = DSConstants.WHITE_COLOR },
				new Setter { Property = Label.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_SEMI_BOLD }
			}
		};

		/// <summary>
		/// With a border width of 0 the entry is borderless. Typed text uses TEXT_COLOR_100 and the
		/// placeholder uses TEXT_COLOR_80, and both use the regular font family.
		/// </summary>
		public static readonly Style AGENCY_SEARCH_PLACE_ENTRY = new Style(typeof(ZaltevanEntry))
		{
			Setters =
		    {
				new Setter { Property = ZaltevanEntry.BorderWidthProperty, Value = 0 },
				new Setter { Property = Entry.TextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
				new Setter { Property = Entry.FontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
				new Setter { Property = Entry.FontSizeProperty, Value = 16d },
				new Setter { Property = Entry.PlaceholderColorProperty, Value = DSConstants.TEXT_COLOR_80 },
				new Setter { Property = ZaltevanEntry.PlaceholderFontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR }
			}
		};

		/// <summary>
		/// Base navigation bar without any buttons. The title is limited to one line and cut off at
		/// the end when too long. The status bar and bar share the app background color, and a
		/// 2-unit summer sky line is drawn along the bottom.
		/// </summary>
		public static readonly Style EMPTY_NAVIGATION_BAR = new Style(typeof(NavigationBar))
		{
			Setters =
		    {
				new Setter { Property = NavigationBar.TitleColorProperty, Value = DSConstants.TEXT_COLOR_100 },
				new Setter { Property = NavigationBar.TitleFontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
				new Setter { Property = NavigationBar.TitleFontSizeProperty, Value = 15d },
				new Setter { Property = NavigationBar.TitleMaxLinesProperty, Value = 1 },
				new Setter { Property = NavigationBar.TitleLineBreakModeProperty, Value = LineBreakMode.TailTruncation },
				new Setter { Property = VisualElement.BackgroundColorProperty, Value = DSConstants.BACKGROUND_COLOR_APP },
				new Setter { Property = NavigationBar.StatusBarColorProperty, Value = DSConstants.BACKGROUND_COLOR_APP },
				new Setter { Property = NavigationBar.IsBottomBorderVisibleProperty, Value = true },
				new Setter { Property = NavigationBar.BottomBorderHeightRequestProperty, Value = 2 },
				new Setter { Property = NavigationBar.BottomBorderColorProperty, Value = UIConstantsV2.SUMMER_SKY_COLOR }
			}
		};

		/// <summary>
		/// Adds a visible back button to the empty bar. The icon is given by the resource name
		/// string and drawn 16 wide by 14 high, with AppResources.AccessibilityBack as its
		/// accessibility name.
		/// </summary>
		public static readonly Style NAVIGATION_BAR = new Style(typeof(NavigationBar))
		{
			BasedOn = EMPTY_NAVIGATION_BAR,
			Setters =
		    {
				new Setter { Property = NavigationBar.BackButtonNormalIconSourceProperty, Value = "back_full_arrow_black" },
				new Setter { Property = NavigationBar.BackButtonIconHeightRequestProperty, Value = 14 },
				new Setter { Property = NavigationBar.BackButtonIconWidthRequestProperty, Value = 16 },
				new Setter { Property = NavigationBar.BackButtonAccessibilityNameProperty, Value = AppResources.AccessibilityBack },
				new Setter { Property = NavigationBar.BackButtonIsVisibleProperty, Value = true }
			}
		};

		/// <summary>
		/// For modal pages the back button is hidden and a 24 by 24 right button with the
		/// header_close_modal icon is shown. Its accessibility name reuses the AccessibilityBack
		/// text.
		/// </summary>
		public static readonly Style NAVIGATION_BAR_MODAL = new Style(typeof(NavigationBar))
		{
			BasedOn = EMPTY_NAVIGATION_BAR,
			Setters =
		    {
				new Setter { Property = NavigationBar.BackButtonIsVisibleProperty, Value = false },
				new Setter { Property = NavigationBar.RightButtonNormalIconSourceProperty, Value = "header_close_modal" },
				new Setter { Property = NavigationBar.RightButtonIconHeightRequestProperty, Value = 24 },
				new Setter { Property = NavigationBar.RightButtonIconWidthRequestProperty, Value = 24 },
				new Setter { Property = NavigationBar.RightButtonAccessibilityNameProperty, Value = AppResources.AccessibilityBack },
				new Setter { Property = NavigationBar.RightButtonIsVisibleProperty, Value = true }
			}
		};

		/// <summary>
		/// The selector corner radius of 6 sits inside the outer corner radius of 8. Selected
		/// segments get white semi-bold text on the summer sky selector, and unselected segments
		/// get TEXT_COLOR_100 in the regular font.
		/// </summary>
		public static readonly Style SEGMENTED_BUTTON = new Style(typeof(DSSegmentedButton))
        {
			Setters =
		    {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = UIConstantsV2.ALICE_GREY_COLOR },
                new Setter { Property = DSSegmentedButton.SelectorColorProperty, Value = UIConstantsV2.SUMMER_SKY_COLOR },
                new Setter { Property = DSSegmentedButton.SeparatorColorProperty, Value = DSConstants.BACKGROUND_COLOR_10 },
                new Setter { Property = DSSegmentedButton.SelectorBorderRadiusProperty, Value = 6 },
                new Setter { Property = DSSegmentedButton.SelectedTextColorProperty, Value = DSConstants.WHITE_COLOR },
                new Setter { Property = DSSegmentedButton.UnselectedTextColorProperty, Value = DSConstants.TEXT_COLOR_100 },
                new Setter { Property = DSSegmentedButton.SelectedTextFontFamilyProperty, Value = DSConstants.FONT_FAMILY_SEMI_BOLD },
                new Setter { Property = DSSegmentedButton.UnselectedTextFontFamilyProperty, Value = DSConstants.FONT_FAMILY_REGULAR },
                new Setter { Property = UIContentView.BorderRadiusProperty, Value = 8 }
			}
		};

        /// <summary>
        /// The body is empty, so a call does no work of its own.
        /// </summary>
        public static void Init()
        {
        }
    }
}
