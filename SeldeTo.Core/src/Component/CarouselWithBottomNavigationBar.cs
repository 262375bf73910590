/*
 * Declares the bindable settings of a carousel page with a bottom navigation bar: display mode,
 * colors, sizes, paddings, next and previous icons, the skip button's style and container look,
 * and an exit button's style, animation duration, paddings, layout and command. Each setting pairs
 * a static BindableProperty with a CLR property that reads and writes through GetValue and
 * SetValue, so values can come from XAML, styles or bindings. The class does no layout or drawing
 * of its own. Its only derived values are two style checks and the exit button height, which is 40
 * or 0 depending on the exit style.
 */
using System.Windows.Input;
using SeldeTo.Core.Component.Enum;
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Navigation.Page;
using Serilog;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace SeldeTo.Core.Component
{
	public class CarouselWithBottomNavigationBar : PeCarouselPage
	{
		/// <summary>
		/// Kept as int because it only feeds NavigationExitButtonHeight, which is not a bindable
		/// property and returns int.
		/// </summary>
		const int NAVIGATION_EXIT_BUTTON_HEIGHT = 40;
		/// <summary>
		/// Default for both NavigationButtonLeftPadding and NavigationButtonRightPadding. It is
		/// typed double because a bindable property's default must match its return type.
		/// </summary>
		const double DEFAULT_NAVIGATION_BUTTON_PADDING = 15;
		/// <summary>
		/// Default for both exit button paddings. Like the value above, it is a double so it can
		/// serve directly as a bindable default.
		/// </summary>
		const double DEFAULT_NAVIGATION_EXIT_BUTTON_PADDING = 11;

		/// <summary>
		/// Starts at DisplayType.NORMAL until a page, style or binding sets another mode.
		/// </summary>
		public static BindableProperty
			DisplayModeProperty = BindableProperty.Create(nameof(DisplayMode),
				                                          typeof(DisplayType),
				                                          typeof(CarouselWithBottomNavigationBar),
				                                          DisplayType.NORMAL);
		/// <summary>
		/// Color.Default is the Xamarin.Forms value for no chosen color, so readers of this
		/// property can tell an unset color from a real one. The same default is used by every
		/// Color property here.
		/// </summary>
		public static BindableProperty
			StatusBarColorProperty = BindableProperty.Create(nameof(StatusBarColor),
			                                                 typeof(Color),
			                                                 typeof(CarouselWithBottomNavigationBar),
			                                                 Color.Default);
		public static BindableProperty
			NavigationColorProperty = BindableProperty.Create(nameof(NavigationColor),
			                                                  typeof(Color),
			                                                  typeof(CarouselWithBottomNavigationBar),
			                                                  Color.Default);
		/// <summary>
		/// No default is passed. For a double return type, the bindable property's value-type
		/// default of 0 applies until a value is set.
		/// </summary>
		public static BindableProperty
			NavigationHeightProperty = BindableProperty.Create(nameof(NavigationHeight),
			                                                   typeof(double),
			                                                   typeof(CarouselWithBottomNavigationBar));
		/// <summary>
		/// Used as the default of NavigationMaxWidthProperty. It is public so code reading
		/// NavigationMaxWidth can compare against this exact value to tell an unset limit from a
		/// real width.
		/// </summary>
		public const double NO_MAX_WIDTH = -1.0D;
		public static BindableProperty
			NavigationMaxWidthProperty = BindableProperty.Create(nameof(NavigationMaxWidth),
			                                                     typeof(double),
			                                                     typeof(CarouselWithBottomNavigationBar),
			                                                     NO_MAX_WIDTH);
		/// <summary>
		/// The normal and selected indicator colors are independent, and both start unset
		/// (Color.Default).
		/// </summary>
		public static BindableProperty
			PageIndicatorNormalColorProperty = BindableProperty.Create(nameof(PageIndicatorNormalColor),
			                                                           typeof(Color),
			                                                           typeof(CarouselWithBottomNavigationBar),
			                                                           Color.Default);
		public static BindableProperty
			PageIndicatorSelectedColorProperty = BindableProperty.Create(nameof(PageIndicatorSelectedColor),
				                                                     typeof(Color),
				                                                     typeof(CarouselWithBottomNavigationBar),
				                                                     Color.Default);
		/// <summary>
		/// The left and right paddings are separate properties but share the default of 15.
		/// </summary>
		public static BindableProperty
			NavigationButtonLeftPaddingProperty = BindableProperty.Create(nameof(NavigationButtonLeftPadding),
			                                                          typeof(double),
			                                                          typeof(CarouselWithBottomNavigationBar),
				                                                      DEFAULT_NAVIGATION_BUTTON_PADDING);
		public static BindableProperty
			NavigationButtonRightPaddingProperty = BindableProperty.Create(nameof(NavigationButtonRightPadding),
				                                                           typeof(double),
				                                                           typeof(CarouselWithBottomNavigationBar),
				                                                           DEFAULT_NAVIGATION_BUTTON_PADDING);

		/// <summary>
		/// With no default, the icon is null until assigned. Its width and height properties,
		/// declared in the same way, start at 0.
		/// </summary>
		public static BindableProperty
			NextIconProperty = BindableProperty.Create(nameof(NextIcon),
													   typeof(ImageSource),
													   typeof(CarouselWithBottomNavigationBar));
		public static BindableProperty
			NextIconWidthProperty = BindableProperty.Create(nameof(NextIconWidth),
			                                                typeof(double),
			                                                typeof(CarouselWithBottomNavigationBar));
		public static BindableProperty
			NextIconHeightProperty = BindableProperty.Create(nameof(NextIconHeight),
			                                                 typeof(double),
			                                                 typeof(CarouselWithBottomNavigationBar));

		/// <summary>
		/// Mirrors the next icon: the source defaults to null, and the width and height default to
		/// 0.
		/// </summary>
		public static BindableProperty
			PreviousIconProperty = BindableProperty.Create(nameof(PreviousIcon),
														   typeof(ImageSource),
														   typeof(CarouselWithBottomNavigationBar));
		public static BindableProperty
			PreviousIconWidthProperty = BindableProperty.Create(nameof(PreviousIconWidth),
			                                                    typeof(double),
			                                                    typeof(CarouselWithBottomNavigationBar));
		public static BindableProperty
			PreviousIconHeightProperty = BindableProperty.Create(nameof(PreviousIconHeight),
			                                                     typeof(double),
			                                                     typeof(CarouselWithBottomNavigationBar));

		/// <summary>
		/// With no default, the style starts as null. IsSkipZaltevanNativeButtonStyleValid
		/// therefore reads false until a matching style is assigned.
		/// </summary>
		public static BindableProperty
			SkipZaltevanNativeButtonStyleProperty = BindableProperty.Create(nameof(SkipZaltevanNativeButtonStyle),
			                                                           typeof(Style),
			                                                           typeof(CarouselWithBottomNavigationBar));
		/// <summary>
		/// Same exact-type rule as the exit button style: null, or a style whose TargetType is
		/// anything other than ZaltevanNativeButton, makes this false.
		/// </summary>
		public bool IsSkipZaltevanNativeButtonStyleValid => 
			SkipZaltevanNativeButtonStyle != null && SkipZaltevanNativeButtonStyle.TargetType == typeof(ZaltevanNativeButton);
		
		public static BindableProperty
			SkipButtonContainerBackgroundColorProperty = BindableProperty.Create(nameof(SkipButtonContainerBackgroundColor),
			                                                                     typeof(Color),
			                                                                     typeof(CarouselWithBottomNavigationBar),
			                                                                     Color.Default);
		/// <summary>
		/// The literal is written as 1.0D so its type matches the double return type. Nothing here
		/// clamps the value, so any double is accepted.
		/// </summary>
		public static BindableProperty
			SkipButtonContainerAlphaProperty = BindableProperty.Create(nameof(SkipButtonContainerAlpha),
			                                                               typeof(double),
			                                                               typeof(CarouselWithBottomNavigationBar),
			                                                               1.0D);

		/// <summary>
		/// Null by default. NavigationExitButtonHeight is 0 until a style whose TargetType is
		/// exactly ZaltevanNativeButton is assigned here.
		/// </summary>
		public static BindableProperty
			NavigationExitButtonStyleProperty = BindableProperty.Create(nameof(NavigationExitButtonStyle),
			                                                            typeof(Style),
			                                                            typeof(CarouselWithBottomNavigationBar));
		/// <summary>
		/// The U suffix makes the default a uint. A plain int literal would not match the uint
		/// return type, and BindableProperty.Create rejects a default of the wrong type.
		/// </summary>
		public static BindableProperty
			NavigationExitButtonAnimationDurationProperty = BindableProperty.Create(nameof(NavigationExitButtonAnimationDuration),
			                                                                        typeof(uint),
			                                                                        typeof(CarouselWithBottomNavigationBar),
			                                                                        200U);
		/// <summary>
		/// The left and right exit paddings share the default of 11, which is smaller than the 15
		/// used for the navigation buttons.
		/// </summary>
		public static BindableProperty
			NavigationExitButtonLeftPaddingProperty = BindableProperty.Create(nameof(NavigationExitButtonLeftPadding),
			                                                                  typeof(double),
			                                                                  typeof(CarouselWithBottomNavigationBar),
			                                                                  DEFAULT_NAVIGATION_EXIT_BUTTON_PADDING);
		public static BindableProperty
			NavigationExitButtonRightPaddingProperty = BindableProperty.Create(nameof(NavigationExitButtonRightPadding),
			                                                                   typeof(double),
			                                                                   typeof(CarouselWithBottomNavigationBar),
			                                                                   DEFAULT_NAVIGATION_EXIT_BUTTON_PADDING);

		/// <summary>
		/// Starts as ON_TOP_OF_NAVIGATION until set otherwise.
		/// </summary>
		public static BindableProperty
			NavigationExitButtonLayoutProperty = BindableProperty.Create(nameof(NavigationExitButtonLayout),
			                                                             typeof(NavigationExitLayout),
			                                                             typeof(CarouselWithBottomNavigationBar),
			                                                             NavigationExitLayout.ON_TOP_OF_NAVIGATION);

		/// <summary>
		/// Null until assigned. This class only stores the command and never executes it.
		/// </summary>
		public static BindableProperty
			NavigationExitButtonCommandProperty = BindableProperty.Create(nameof(NavigationExitButtonCommand),
			                                                              typeof(ICommand),
			                                                              typeof(CarouselWithBottomNavigationBar));

		/// <summary>
		/// Passes the view model to PeCarouselPage and sets nothing else, so every bindable
		/// property starts at the default declared above.
		/// </summary>
		public CarouselWithBottomNavigationBar(IPePageViewModel context) : base(context)
		{
		}

		public DisplayType DisplayMode
		{
			get { return (DisplayType)GetValue(DisplayModeProperty); }
			set { SetValue(DisplayModeProperty, value); }
		}

		public Color StatusBarColor
		{
			get { return (Color)GetValue(StatusBarColorProperty); }
			set { SetValue(StatusBarColorProperty, value); }
		}

		public Color NavigationColor
		{
			get { return (Color)GetValue(NavigationColorProperty); }
			set { SetValue(NavigationColorProperty, value); }
		}

		/// <summary>
		/// This property returns 0 until set, because NavigationHeightProperty has no explicit
		/// default.
		/// </summary>
		public double NavigationHeight
		{
			get { return (double)GetValue(NavigationHeightProperty); }
			set { SetValue(NavigationHeightProperty, value); }
		}

		/// <summary>
		/// A value equal to NO_MAX_WIDTH (-1) means no width has been set; any other value is
		/// returned exactly as stored.
		/// </summary>
		public double NavigationMaxWidth
		{
			get { return (double)GetValue(NavigationMaxWidthProperty); }
			set { SetValue(NavigationMaxWidthProperty, value); }
		}

		public Color PageIndicatorNormalColor
		{
			get { return (Color)GetValue(PageIndicatorNormalColorProperty); }
			set { SetValue(PageIndicatorNormalColorProperty, value); }
		}

		public Color PageIndicatorSelectedColor
		{
			get { return (Color)GetValue(PageIndicatorSelectedColorProperty); }
			set { SetValue(PageIndicatorSelectedColorProperty, value); }
		}

		public double NavigationButtonLeftPadding
		{
			get { return (double)GetValue(NavigationButtonLeftPaddingProperty); }
			set { SetValue(NavigationButtonLeftPaddingProperty, value); }
		}

		public double NavigationButtonRightPadding
		{
			get { return (double)GetValue(NavigationButtonRightPaddingProperty); }
			set { SetValue(NavigationButtonRightPaddingProperty, value); }
		}

		public ImageSource NextIcon
		{
			get { return (ImageSource)GetValue(NextIconProperty); }
			set { SetValue(NextIconProperty, value); }
		}

		public double NextIconWidth
		{
			get { return (double)GetValue(NextIconWidthProperty); }
			set { SetValue(NextIconWidthProperty, value); }
		}

		public double NextIconHeight
		{
			get { return (double)GetValue(NextIconHeightProperty); }
			set { SetValue(NextIconHeightProperty, value); }
		}

		public ImageSource PreviousIcon
		{
			get { return (ImageSource)GetValue(PreviousIconProperty); }
			set { SetValue(PreviousIconProperty, value); }
		}

		public double PreviousIconWidth
		{
			get { return (double)GetValue(PreviousIconWidthProperty); }
			set { SetValue(PreviousIconWidthProperty, value); }
		}

		public double PreviousIconHeight
		{
			get { return (double)GetValue(PreviousIconHeightProperty); }
			set { SetValue(PreviousIconHeightProperty, value); }
		}

		/// <summary>
		/// Setting this property re-evaluates IsSkipZaltevanNativeButtonStyleValid on its next
		/// read, because that check is computed rather than stored.
		/// </summary>
		public Style SkipZaltevanNativeButtonStyle
		{
			get { return (Style)GetValue(SkipZaltevanNativeButtonStyleProperty); }
			set { SetValue(SkipZaltevanNativeButtonStyleProperty, value); }
		}



		public Color SkipButtonContainerBackgroundColor
		{
			get { return (Color)GetValue(SkipButtonContainerBackgroundColorProperty); }
			set{ SetValue(SkipButtonContainerBackgroundColorProperty,value); }
		}

		/// <summary>
		/// The value is stored as a double with no clamping, so values outside 0 to 1 are kept as
		/// given.
		/// </summary>
		public double SkipButtonContainerAlpha
		{
			get { return (double)GetValue(SkipButtonContainerAlphaProperty); }
			set{ SetValue(SkipButtonContainerAlphaProperty, value);}
		}

		public Style NavigationExitButtonStyle
		{
			get { return (Style)GetValue(NavigationExitButtonStyleProperty); }
			set { SetValue(NavigationExitButtonStyleProperty, value); }
		}

		/// <summary>
		/// Because of the uint type, the duration can never be negative. The default is 200.
		/// </summary>
		public uint NavigationExitButtonAnimationDuration
		{
			get { return (uint)GetValue(NavigationExitButtonAnimationDurationProperty); }
			set { SetValue(NavigationExitButtonAnimationDurationProperty, value); }
		}

		public double NavigationExitButtonLeftPadding
		{
			get { return (double)GetValue(NavigationExitButtonLeftPaddingProperty); }
			set { SetValue(NavigationExitButtonLeftPaddingProperty, value); }
		}

		public double NavigationExitButtonRightPadding
		{
			get { return (double)GetValue(NavigationExitButtonRightPaddingProperty); }
			set { SetValue(NavigationExitButtonRightPaddingProperty, value); }
		}

		public NavigationExitLayout NavigationExitButtonLayout
		{
			get { return (NavigationExitLayout)GetValue(NavigationExitButtonLayoutProperty); }
			set { SetValue(NavigationExitButtonLayoutProperty, value); }
		}

		public ICommand NavigationExitButtonCommand
		{
			get { return (ICommand)GetValue(NavigationExitButtonCommandProperty); }
			set { SetValue(NavigationExitButtonCommandProperty, value); }
		}

		/// <summary>
		/// The check is recomputed on every read and compares types for exact equality. For
		/// example, a style with TargetType typeof(Button) gives false, and so does a style
		/// targeting a subclass of ZaltevanNativeButton; only typeof(ZaltevanNativeButton) itself
		/// gives true.
		/// </summary>
		public bool IsNavigationExitButtonStyleValid =>
			NavigationExitButtonStyle != null && 
			NavigationExitButtonStyle.TargetType == typeof(ZaltevanNativeButton);

		/// <summary>
		/// Height reserved for the exit button: 40 only when a style targeting exactly
		/// ZaltevanNativeButton is set, otherwise 0. A missing style, or a style targeting any other
		/// type (a subclass included), collapses the space to 0.
		/// </summary>
		public int NavigationExitButtonHeight =>
			IsNavigationExitButtonStyleValid ? NAVIGATION_EXIT_BUTTON_HEIGHT : 0;
	}
}
