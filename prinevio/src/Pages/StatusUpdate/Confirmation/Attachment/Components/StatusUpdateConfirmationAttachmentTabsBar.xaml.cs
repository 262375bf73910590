/*
 * A two-tab bar: its Left and Right commands are passed on to the inner Tabs control, and an
 * underline slides under the selected half. The constructor builds the underline, places it, and
 * places it again each time TabsUnderlineLayout changes size. Update(position) records the
 * selected tab, switches which button is enabled and moves the underline.
 */
using System;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Extensions;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateConfirmationAttachmentTabsBar : StackLayout
    {
        /// <summary>
        /// Created once in the constructor and kept as the only child of TabsUnderlineLayout, so
        /// later updates only resize and move it.
        /// </summary>
        StackLayout _tabsUnderline;
        /// <summary>
        /// 0 selects the left tab and 1 the right; it is multiplied by half the tab width to get
        /// the underline offset.
        /// </summary>
        int _currentPosition;

        public static readonly BindableProperty LeftCommandProperty = BindableProperty.Create(
            nameof(LeftCommand),
            typeof(ExclusiveCommand),
            typeof(StatusUpdateConfirmationAttachmentTabsBar),
            null,
            BindingMode.TwoWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                // Each new command value is copied into Tabs, so a binding that replaces the
                // command also reaches the button.
                var thisBindable = bindable as StatusUpdateConfirmationAttachmentTabsBar;
                thisBindable.Tabs.LeftButtonCommand = (ExclusiveCommand)newValue;
            },
            null,
            null
        );

        public static readonly BindableProperty RightCommandProperty = BindableProperty.Create(
            nameof(RightCommand),
            typeof(ExclusiveCommand),
            typeof(StatusUpdateConfirmationAttachmentTabsBar),
            null,
            BindingMode.TwoWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                var thisBindable = bindable as StatusUpdateConfirmationAttachmentTabsBar;
                thisBindable.Tabs.RightButtonCommand = (ExclusiveCommand)newValue;
            },
            null,
            null
        );

        public StatusUpdateConfirmationAttachmentTabsBar()
        {
            _currentPosition = 0;

            // Must run first, because TabsUnderlineLayout and TabsLayout come from the XAML.
            InitializeComponent();

            CreateTabsUnderlineLayout();
            // The layout may not have its final width yet, so the SizeChanged handler below places
            // the underline again once sizes are known.
            UpadteTabsUnderlineLayout();

            TabsUnderlineLayout.SizeChanged += HandleTabsUnderlineLayoutSizeChanged;
        }

        void CreateTabsUnderlineLayout()
        {
            _tabsUnderline = new StackLayout
            {
                Padding = new Thickness(25, 0, 25, 0),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                Children =
                {
                    new StackLayout
                    {
                        VerticalOptions = LayoutOptions.End,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HeightRequest = UIConstants.OnePixel * 5,
                        BackgroundColor = UIConstants.STATUS_UPDATE_CONFIRMATION_ATTACHMENT_TAB_UNDERLINE_COLOR
                    }
                }
            };
            // Clearing first keeps a single underline even if this method runs again.
            TabsUnderlineLayout.Children.Clear();
            TabsUnderlineLayout.Children.Add(_tabsUnderline);
        }

        public void Update(int position)
        {
            _currentPosition = position;
            // Only the other tab's button is enabled, so the selected tab cannot be chosen again;
            // any position other than 0 or 1 disables both buttons.
            Tabs.LeftButtonIsEnabled = position == 1;
            Tabs.RightButtonIsEnabled = position == 0;
            UpadteTabsUnderlineLayout();
        }

        void UpadteTabsUnderlineLayout()
        {
            // Half the tab width minus both paddings: a width of 400 gives 200 - 25 - 25 = 150.
            _tabsUnderline.WidthRequest = TabsLayout.Width / 2 - _tabsUnderline.Padding.Left - _tabsUnderline.Padding.Right;
            // Slides over 250 ms to TabsLayout.X plus the offset: with X 0, width 400 and position
            // 1, that is 200.
            _tabsUnderline.Animator().TranslateTo(TabsLayout.X + _currentPosition * TabsLayout.Width / 2, 0, 250);
        }

        void HandleTabsUnderlineLayoutSizeChanged(object sender, EventArgs e)
        {
            UpadteTabsUnderlineLayout();
        }

        public ExclusiveCommand LeftCommand
        {
            get { return (ExclusiveCommand)GetValue(LeftCommandProperty); }
            set { SetValue(LeftCommandProperty, value); }
        }

        public ExclusiveCommand RightCommand
        {
            get { return (ExclusiveCommand)GetValue(RightCommandProperty); }
            set { SetValue(RightCommandProperty, value); }
        }
    }
}
