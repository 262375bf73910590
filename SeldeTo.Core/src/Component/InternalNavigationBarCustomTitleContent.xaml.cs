/*
 * Implements a navigation bar whose middle content sits between a left and a right column, above a
 * header strip that stands in for the status bar. Each column holds a button and an optional
 * custom view. Each bindable property forwards its new value into a named child built by
 * InitializeComponent, mostly in a propertyChanging callback, so the child updates as soon as the
 * property changes. Some changes recompute the column widths: the left or right view, a button's
 * visibility, and every layout pass. Both columns always get the same width, the wider side's, so
 * the middle content stays centred.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SeldeTo.Core.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternalNavigationBarCustomTitleContent : StackLayout
    {
        /// <summary>
        /// Width a side asks for when its view layout has no child; with both sides empty each
        /// column is 57 wide.
        /// </summary>
        const double COL_WIDTH_DEFAULT = 57;

        /// <summary>
        /// Shows or hides the back button and keeps the accessibility tree in step, so a hidden
        /// button is not announced. It then recomputes the shared column width, because the
        /// button's WidthRequest counts toward the left side only while the button is visible.
        /// </summary>
        public static readonly BindableProperty BackButtonIsVisibleProperty =
            BindableProperty.Create("BackButtonIsVisible",
            typeof(bool),
            typeof(InternalNavigationBarCustomTitleContent),
            false,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                // Callbacks are static, so each one casts the bindable back to the bar instance
                // the property was set on.
                var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                navBar.BackButton.IsVisible = (bool)newValue;
                AutomationProperties.SetIsInAccessibleTree(navBar.BackButton, (bool)newValue);
                navBar.UpdateLeftColumn();
            });

        public bool BackButtonIsVisible
        {
            get { return (bool)GetValue(BackButtonIsVisibleProperty); }
            set { SetValue(BackButtonIsVisibleProperty, value); }
        }

        /// <summary>
        /// The back button's image sources, icon size and command pass straight through to
        /// BackButton; nothing in this class reads them back.
        /// </summary>
        public static readonly BindableProperty BackButtonNormalIconSourceProperty =
            BindableProperty.Create("BackButtonNormalIconSource",
            typeof(ImageSource),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.BackButton.NormalIconSource = (ImageSource)newValue;
                });

        public ImageSource BackButtonNormalIconSource
        {
            get { return (ImageSource)GetValue(BackButtonNormalIconSourceProperty); }
            set { SetValue(BackButtonNormalIconSourceProperty, value); }
        }

        public static readonly BindableProperty BackButtonPressedIconSourceProperty =
            BindableProperty.Create("BackButtonPressedIconSource",
            typeof(ImageSource),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.BackButton.PressedIconSource = (ImageSource)newValue;
                });

        public ImageSource BackButtonPressedIconSource
        {
            get { return (ImageSource)GetValue(BackButtonPressedIconSourceProperty); }
            set { SetValue(BackButtonPressedIconSourceProperty, value); }
        }

        /// <summary>
        /// The 0.0 default never reaches the button, since callbacks run only when a set value
        /// differs from the current one; until this is set, the button keeps the size its XAML
        /// gives it.
        /// </summary>
        public static readonly BindableProperty BackButtonIconHeightRequestProperty =
            BindableProperty.Create("BackButtonIconHeightRequest",
            typeof(double),
            typeof(InternalNavigationBarCustomTitleContent),
            0.0,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.BackButton.IconHeightRequest = (double)newValue;
                });

        public double BackButtonIconHeightRequest
        {
            get { return (double)GetValue(BackButtonIconHeightRequestProperty); }
            set { SetValue(BackButtonIconHeightRequestProperty, value); }
        }

        public static readonly BindableProperty BackButtonIconWidthRequestProperty =
            BindableProperty.Create("BackButtonIconWidthRequest",
            typeof(double),
            typeof(InternalNavigationBarCustomTitleContent),
            0.0,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.BackButton.IconWidthRequest = (double)newValue;
                });

        public double BackButtonIconWidthRequest
        {
            get { return (double)GetValue(BackButtonIconWidthRequestProperty); }
            set { SetValue(BackButtonIconWidthRequestProperty, value); }
        }

        /// <summary>
        /// Setting a command replaces BackButton's command; setting null leaves the button with no
        /// command.
        /// </summary>
        public static readonly BindableProperty BackCommandProperty =
            BindableProperty.Create("BackCommand",
            typeof(System.Windows.Input.ICommand),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.BackButton.Command = (System.Windows.Input.ICommand)newValue;
                });

        public System.Windows.Input.ICommand BackCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(BackCommandProperty); }
            set { SetValue(BackCommandProperty, value); }
        }

        /// <summary>
        /// Screen-reader name for the back button; the empty default is never pushed to the button,
        /// only later values are.
        /// </summary>
        public static readonly BindableProperty BackButtonAccessibilityNameProperty =
            BindableProperty.Create("BackButtonAccessibilityName",
            typeof(string),
            typeof(InternalNavigationBarCustomTitleContent),
            string.Empty,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.BackButton.AccessibilityName = (string)newValue;
                });

        public string BackButtonAccessibilityName
        {
            get { return (string)GetValue(BackButtonAccessibilityNameProperty); }
            set { SetValue(BackButtonAccessibilityNameProperty, value); }
        }

        /// <summary>
        /// Unlike the other forwarding properties, this uses propertyChanged, so its callback runs
        /// after the new value is stored rather than before.
        /// </summary>
        public static readonly BindableProperty RightButtonNormalIconSourceProperty =
            BindableProperty.Create("RightButtonNormalIconSource",
            typeof(ImageSource),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.RightButton.NormalIconSource = (ImageSource)newValue;
                });

        public ImageSource RightButtonNormalIconSource
        {
            get { return (ImageSource)GetValue(RightButtonNormalIconSourceProperty); }
            set { SetValue(RightButtonNormalIconSourceProperty, value); }
        }

        public static readonly BindableProperty RightButtonPressedIconSourceProperty =
            BindableProperty.Create("RightButtonPressedIconSource",
            typeof(ImageSource),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.RightButton.PressedIconSource = (ImageSource)newValue;
                });

        public ImageSource RightButtonPressedIconSource
        {
            get { return (ImageSource)GetValue(RightButtonPressedIconSourceProperty); }
            set { SetValue(RightButtonPressedIconSourceProperty, value); }
        }

        /// <summary>
        /// Right-side counterpart of BackButtonIsVisible: toggles RightButton, its place in the
        /// accessibility tree, and the shared column width.
        /// </summary>
        public static readonly BindableProperty RightButtonIsVisibleProperty =
            BindableProperty.Create("RightButtonIsVisible",
            typeof(bool),
            typeof(InternalNavigationBarCustomTitleContent),
            false,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                navBar.RightButton.IsVisible = (bool)newValue;
                AutomationProperties.SetIsInAccessibleTree(navBar.RightButton, (bool)newValue);
                navBar.UpdateRightColumn();
            });

        public bool RightButtonIsVisible
        {
            get { return (bool)GetValue(RightButtonIsVisibleProperty); }
            set { SetValue(RightButtonIsVisibleProperty, value); }
        }

        public static readonly BindableProperty RightButtonAccessibilityNameProperty =
            BindableProperty.Create("RightButtonAccessibilityName",
            typeof(string),
            typeof(InternalNavigationBarCustomTitleContent),
            string.Empty,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.RightButton.AccessibilityName = (string)newValue;
                });

        public string RightButtonAccessibilityName
        {
            get { return (string)GetValue(RightButtonAccessibilityNameProperty); }
            set { SetValue(RightButtonAccessibilityNameProperty, value); }
        }

        public static readonly BindableProperty RightButtonIconHeightRequestProperty =
            BindableProperty.Create("RightButtonIconHeightRequest",
            typeof(double),
            typeof(InternalNavigationBarCustomTitleContent),
            0.0,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.RightButton.IconHeightRequest = (double)newValue;
                });

        public double RightButtonIconHeightRequest
        {
            get { return (double)GetValue(RightButtonIconHeightRequestProperty); }
            set { SetValue(RightButtonIconHeightRequestProperty, value); }
        }

        public static readonly BindableProperty RightButtonIconWidthRequestProperty =
            BindableProperty.Create("RightButtonIconWidthRequest",
            typeof(double),
            typeof(InternalNavigationBarCustomTitleContent),
            0.0,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.RightButton.IconWidthRequest = (double)newValue;
                });

        public double RightButtonIconWidthRequest
        {
            get { return (double)GetValue(RightButtonIconWidthRequestProperty); }
            set { SetValue(RightButtonIconWidthRequestProperty, value); }
        }

        public static readonly BindableProperty RightButtonCommandProperty =
            BindableProperty.Create("RightButtonCommand",
            typeof(System.Windows.Input.ICommand),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.RightButton.Command = (System.Windows.Input.ICommand)newValue;
                });

        public System.Windows.Input.ICommand RightButtonCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(RightButtonCommandProperty); }
            set { SetValue(RightButtonCommandProperty, value); }
        }

        /// <summary>
        /// Hosts at most one caller-supplied view in RightViewLayout; the container is shown only
        /// while it holds a view.
        /// </summary>
        public static readonly BindableProperty RightViewProperty =
            BindableProperty.Create("RightView",
            typeof(View),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    InternalNavigationBarCustomTitleContent navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    // Clearing first removes any replaced view before the new one is added, so the
                    // view just set is the one CalculateColumnWidth measures as the first child.
                    navBar.RightViewLayout.Children.Clear();
                    View rightView = (View)newValue;
                    if (rightView != null)
                    {
                        navBar.RightViewLayout.Children.Add(rightView);
                        navBar.RightViewLayout.IsVisible = true;
                    }
                    else
                    {
                        // With no view the layout is hidden and, being empty, makes
                        // CalculateColumnWidth fall back to COL_WIDTH_DEFAULT for this side.
                        navBar.RightViewLayout.IsVisible = false;
                    }

                    // The new view's width can change both columns, since the wider side sets the
                    // width of each.
                    navBar.UpdateRightColumn();
                });

        public View RightView
        {
            get { return (View)GetValue(RightViewProperty); }
            set { SetValue(RightViewProperty, value); }
        }

        /// <summary>
        /// Names the RightViewLayout container for screen readers, not the view placed inside it.
        /// </summary>
        public static readonly BindableProperty RightViewAccessibilityNameProperty =
            BindableProperty.Create("RightViewAccessibilityName",
            typeof(string),
            typeof(InternalNavigationBarCustomTitleContent),
            string.Empty,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    InternalNavigationBarCustomTitleContent navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    AutomationProperties.SetName(navBar.RightViewLayout, (string)newValue);
                });

        public string RightViewAccessibilityName
        {
            get { return (string)GetValue(RightViewAccessibilityNameProperty); }
            set { SetValue(RightViewAccessibilityNameProperty, value); }
        }

        /// <summary>
        /// Mirror of RightView for the left side; the same clear-then-add steps keep LeftViewLayout
        /// to the one view set here.
        /// </summary>
        public static readonly BindableProperty LeftViewProperty =
            BindableProperty.Create("LeftView",
            typeof(View),
            typeof(InternalNavigationBarCustomTitleContent),
            null,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    InternalNavigationBarCustomTitleContent navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    navBar.LeftViewLayout.Children.Clear();
                    View leftView = (View)newValue;
                    if (leftView != null)
                    {
                        navBar.LeftViewLayout.Children.Add(leftView);
                        navBar.LeftViewLayout.IsVisible = true;
                    }
                    else
                    {
                        navBar.LeftViewLayout.IsVisible = false;
                    }

                    // A wide left view widens the right column too, because UpdateColumn sets both
                    // to the same maximum.
                    navBar.UpdateLeftColumn();
                });

        public View LeftView
        {
            get { return (View)GetValue(LeftViewProperty); }
            set { SetValue(LeftViewProperty, value); }
        }

        public static readonly BindableProperty LeftViewAccessibilityNameProperty =
            BindableProperty.Create("LeftViewAccessibilityName",
            typeof(string),
            typeof(InternalNavigationBarCustomTitleContent),
            string.Empty,
            BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    InternalNavigationBarCustomTitleContent navBar = (InternalNavigationBarCustomTitleContent)bindable;
                    AutomationProperties.SetName(navBar.LeftViewLayout, (string)newValue);
                });

        public string LeftViewAccessibilityName
        {
            get { return (string)GetValue(LeftViewAccessibilityNameProperty); }
            set { SetValue(LeftViewAccessibilityNameProperty, value); }
        }


        /// <summary>
        /// Passed straight to HeaderLayout; this class does nothing else with it.
        /// </summary>
        public static readonly BindableProperty AndroidHasTransparentStatusBarProperty =
            BindableProperty.Create("AndroidHasTransparentStatusBar",
            typeof(bool),
            typeof(InternalNavigationBarCustomTitleContent),
            false,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                navBar.HeaderLayout.AndroidHasTransparentStatusBar = (bool)newValue;
            }
        );

        public bool AndroidHasTransparentStatusBar
        {
            get { return (bool)GetValue(AndroidHasTransparentStatusBarProperty); }
            set { SetValue(AndroidHasTransparentStatusBarProperty, value); }
        }

        /// <summary>
        /// Colour for the header strip; default(Color) is treated as "not set" rather than as a
        /// colour.
        /// </summary>
        public static readonly BindableProperty StatusBarColorProperty =
            BindableProperty.Create("StatusBarColor",
            typeof(Color),
            typeof(InternalNavigationBarCustomTitleContent),
            default( Color ),
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                // For default(Color), the header copies the bar's BackgroundColor as it is at this
                // moment; a later change to the bar's BackgroundColor is not carried over to the
                // header.
                navBar.HeaderLayout.BackgroundColor = (Color)newValue == default( Color ) ?
                                                                        navBar.BackgroundColor :
                                                                        (Color)newValue;
            }
        );

        public Color StatusBarColor
        {
            get { return (Color)GetValue(StatusBarColorProperty); }
            set { SetValue(StatusBarColorProperty, value); }
        }

        /// <summary>
        /// Defaults to true, and callbacks run only on change, so HeaderLayout keeps the visibility
        /// its XAML gives it until this is first set to false.
        /// </summary>
        public static readonly BindableProperty IsStatusBarVisibleProperty =
            BindableProperty.Create("IsStatusBarVisible",
            typeof(bool),
            typeof(InternalNavigationBarCustomTitleContent),
            true,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var navBar = (InternalNavigationBarCustomTitleContent)bindable;
                navBar.HeaderLayout.IsVisible = (bool)newValue;
            }
        );

        public bool IsStatusBarVisible
        {
            get { return (bool)GetValue(IsStatusBarVisibleProperty); }
            set { SetValue(IsStatusBarVisibleProperty, value); }
        }

        /// <summary>
        /// Returns MainLayout's own children list, not a copy, so adding or removing views here
        /// changes the middle content directly.
        /// </summary>
        public System.Collections.Generic.IList<View> ContentViews
        {
            get { return this.MainLayout.Children; }
        }

        /// <summary>
        /// The middle StackLayout built by InitializeComponent; ContentViews is the way to fill it.
        /// </summary>
        public Xamarin.Forms.StackLayout MainLayout
        {
            get { return mainLayout; }
        }

        /// <summary>
        /// InitializeComponent creates the named children that every property callback writes to; a
        /// callback running before it would find them null.
        /// </summary>
        public InternalNavigationBarCustomTitleContent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the base layout first so the bar has its current Width and Height, then rebalances
        /// the columns. This pass also picks up side-view size changes that no property callback
        /// reports.
        /// </summary>
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);
            // Recomputed on every layout pass, so the columns follow the state at the time of
            // layout, not only the state seen by the last property callback.
            UpdateColumn();
        }

        /// <summary>
        /// Both side-specific updates run the same full recalculation, since the two columns always
        /// share one width.
        /// </summary>
        void UpdateRightColumn()
        {
            UpdateColumn();
        }

        void UpdateLeftColumn()
        {
            UpdateColumn();
        }

        /// <summary>
        /// Width one side needs: the measured width of the first child of its view layout, plus the
        /// button's WidthRequest while the button is visible. An empty layout gives
        /// COL_WIDTH_DEFAULT even when the button is visible. Example: a child measuring 40 with a
        /// visible button of WidthRequest 30 gives 70; the same child with the button hidden gives
        /// 40.
        /// </summary>
        double CalculateColumnWidth( StackLayout layout, bool isButtonVisible, NormeZo.Commons.Components.ZaltevanNativeButton button ) {
            double width = COL_WIDTH_DEFAULT;

            // Only the first child counts; the view properties keep at most one child in each side
            // layout.
            if ( layout.Children.Count > 0 ) {
                View child = layout.Children.First();
                // Measured against the bar's full width and height, so the child reports the width
                // it wants rather than one limited by its column.
                SizeRequest childSizeRequested = child.Measure( this.Width, this.Height );
                // A negative requested width counts as 0, so such a child adds nothing and only
                // the button's width remains.
                double childSizeRequestedWidth = childSizeRequested.Request.Width >= 0 ? childSizeRequested.Request.Width : 0;
                double buttonRequestedWidth = isButtonVisible ? button.WidthRequest : 0;
                width = childSizeRequestedWidth + buttonRequestedWidth;
            }

            return width;
        }

        /// <summary>
        /// Sets an absolute width only when the number differs from the current one. Each new
        /// GridLength makes the grid lay out again, and this runs inside LayoutChildren, so
        /// skipping equal values keeps one layout pass from starting another.
        /// </summary>
        void ApplyColWidth( ColumnDefinition column, double colWidth ) {
            if ( column.Width.Value != colWidth ) {
                column.Width = new GridLength( colWidth );
            }
        }

        /// <summary>
        /// Gives both columns the wider side's width, so the middle content stays centred however
        /// unequal the two sides are.
        /// </summary>
        void UpdateColumn( )
        {
            double rightColWidth = CalculateColumnWidth( RightViewLayout, RightButtonIsVisible, RightButton );
            double leftColWidth = CalculateColumnWidth( LeftViewLayout, BackButtonIsVisible, BackButton );
            // Example: an empty right layout gives 57, and a left view measuring 40 plus a visible
            // back button of WidthRequest 30 gives 70, so both columns become 70.
            double colMaxWidth = System.Math.Max( rightColWidth, leftColWidth );

            ApplyColWidth( LeftCol, colMaxWidth );
            ApplyColWidth( RightCol, colMaxWidth );
        }
    }
}
