/*
 * A two-tab bar that draws a colored underline under the selected tab and passes two bindable
 * commands on to the inner Tabs control. The constructor builds the underline, places it, and
 * places it again whenever its host layout resizes. Update changes the selected position, sets
 * which button is enabled, and slides the underline.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NormeZo.Commons.Components;
using NormeZo.Utils.Commands;

using SeldeTo.Core.Localization;

using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Component;



using NormeZo.UIComponents.Extensions;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DacConfirmationAttachmentTabsBar : StackLayout
	{
		/// <summary>
		/// propertyChanging copies the new command into Tabs.LeftButtonCommand, so Tabs receives it
		/// even though nothing reads LeftCommand back.
		/// </summary>
		public static readonly BindableProperty LeftCommandProperty = BindableProperty.Create(nameof(LeftCommand),
																				  typeof(ExclusiveCommand),
																				  typeof(DacConfirmationAttachmentTabsBar),
																				  null,
																				  propertyChanging: (bindable, oldValue, newValue) => ((DacConfirmationAttachmentTabsBar)bindable).Tabs.LeftButtonCommand = (ExclusiveCommand)newValue);

		public static readonly BindableProperty RightCommandProperty = BindableProperty.Create(nameof(RightCommand),
																				  typeof(ExclusiveCommand),
																				  typeof(DacConfirmationAttachmentTabsBar),
																				  null,
																				  propertyChanging: (bindable, oldValue, newValue) => ((DacConfirmationAttachmentTabsBar)bindable).Tabs.RightButtonCommand = (ExclusiveCommand)newValue);

		private StackLayout _tabsUnderline;

		/// <summary>
		/// 0 means the left tab and 1 means the right tab. Update accepts any int.
		/// </summary>
		private int _currentPosition;

		public DacConfirmationAttachmentTabsBar()
		{
			_currentPosition = 0;

			InitializeComponent();

			CreateTabsUnderlineLayout();

			// TabsLayout may not have its final width yet, so the SizeChanged handler below
			// repeats this once a size is known.
			UpdateTabsUnderlineLayout();

			TabsUnderlineLayout.SizeChanged += HandleTabsUnderlineLayoutSizeChanged;
		}

		private void CreateTabsUnderlineLayout()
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

			// Clearing first leaves this underline as the host's only child.
			TabsUnderlineLayout.Children.Clear();

			TabsUnderlineLayout.Children.Add(_tabsUnderline);
		}

		public void Update(int position)
		{
			_currentPosition = position;

			// Only the other tab's button is enabled. Any position other than 0 or 1 disables both
			// buttons.
			Tabs.LeftButtonIsEnabled = position == 1;
			Tabs.RightButtonIsEnabled = position == 0;

			UpdateTabsUnderlineLayout();
		}

		private void UpdateTabsUnderlineLayout()
		{
			// Half the tab width minus both 25-unit paddings. For example, a width of 400 gives
			// 200 - 50 = 150.
			_tabsUnderline.WidthRequest = TabsLayout.Width / 2 - _tabsUnderline.Padding.Left - _tabsUnderline.Padding.Right;

			// A width of 400 at position 1 moves the underline to X + 200. Position 0 keeps it at
			// X.
			_tabsUnderline.Animator()
						  .TranslateTo(TabsLayout.X + _currentPosition * TabsLayout.Width / 2, 0);
		}

		private void HandleTabsUnderlineLayoutSizeChanged(object sender, EventArgs e)
		{
			UpdateTabsUnderlineLayout();
		}

		public ExclusiveCommand LeftCommand
		{
			get => (ExclusiveCommand)GetValue(LeftCommandProperty);
			set => SetValue(LeftCommandProperty, value);
		}

		public ExclusiveCommand RightCommand
		{
			get => (ExclusiveCommand)GetValue(RightCommandProperty);
			set => SetValue(RightCommandProperty, value);
		}
	}
}
