using System;
using FFImageLoading.Forms;
using prinevio.Sources.Pages.Home.MenuItems.Constants;
using prinevio.Sources.Services.Pages;
using prinevio.Sources.Utils;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Commons;
using NormeZo.Commons.Components;
using NormeZo.Forms.Extras.Behaviors;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
	public partial class HomeMicroTileItem : ZaltevanGestureView
	{
		/// <summary>
		/// Changes are pushed straight to the inner content layout rather than to this view's own
		/// padding.
		/// </summary>
		public static readonly BindableProperty ContentPaddingProperty = BindableProperty.Create(nameof(ContentPadding), typeof(Thickness), typeof(HomeMicroTileItem), new Thickness(0), BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((HomeMicroTileItem)bindable).InternalSecondaryLayout.Padding = (Thickness)newValue, null, null);

		/// <summary>
		/// Defaults to 6 between icon, text and badge; like the padding, it goes to the inner
		/// layout.
		/// </summary>
		public static readonly BindableProperty ContentSpacingProperty = BindableProperty.Create(nameof(ContentSpacing), typeof(double), typeof(HomeMicroTileItem), 6.0, BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => ((HomeMicroTileItem)bindable).InternalSecondaryLayout.Spacing = (double)newValue, null, null);

		private ViewLoadingManager _secondaryLoadingManager;

		public HomeMicroTileItem()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run before ManageLoading, which otherwise dereferences a null manager.
		/// </summary>
		public void Init(Func<bool> isLoadingDelegate, Action refreshAccessibilityDelegate)
		{
			// The manager switches between the spinner and the content layout using
			// isLoadingDelegate, then asks for the accessibility name to be refreshed.
			_secondaryLoadingManager = new ViewLoadingManager(
				InternalSecondaryLoadingIndicator,
				InternalSecondaryLayout,
				this,
				isLoadingDelegate,
				null,
				null,
				() => { refreshAccessibilityDelegate(); });
		}

		public void ManageLoading()
		{
			_secondaryLoadingManager.ManageLoading();
		}

		public StackLayout SecondaryLoadingIndicator => InternalSecondaryLoadingIndicator;

		public StackLayout SecondaryLayout => InternalSecondaryLayout;

		public Label SecondaryActionTextLabel => InternalSecondaryActionTextLabel;

		public Image SecondaryActionIconImage => InternalSecondaryActionIconImage;

		public Image SecondaryActionNotifIconImage => InternalSecondaryActionNotifIconImage;

		/// <summary>
		/// Visibility applies to the whole tile, which starts hidden in the markup.
		/// </summary>
		public void RefreshTexts(bool isVisible, string text, Style textStyle)
		{
			IsVisible = isVisible;
			InternalSecondaryActionTextLabel.Text = text;
			InternalSecondaryActionTextLabel.Style = textStyle;
		}

		public void RefreshAccessibilityName(string secondaryAccessibilityName, string secondaryLoadingAccessibilityName, bool isLoading)
		{
			// While loading, the spoken label uses the loading name; a null name becomes an empty
			// string.
			var name = isLoading ? secondaryLoadingAccessibilityName : secondaryAccessibilityName;
			AccessibilityName = name?.FormatAccessible() ?? string.Empty;
		}

		public void RefreshIcons(string iconSource, double iconWidth, double iconHeight)
		{
			InternalSecondaryActionIconImage.Source = iconSource;
			InternalSecondaryActionIconImage.WidthRequest = iconWidth;
			InternalSecondaryActionIconImage.HeightRequest = iconHeight;
		}

		/// <summary>
		/// A blank or whitespace source hides the badge first; only a non-null source shows it
		/// again, so a whitespace-only source ends up visible.
		/// </summary>
		public void RefreshNotif(string notifIconSource, double notifIconWidth, double notifIconHeight)
		{
			if (string.IsNullOrWhiteSpace(notifIconSource))
			{
				InternalSecondaryActionNotifIconImage.IsVisible = false;
			}
						
			InternalSecondaryActionNotifIconImage.Source = notifIconSource;
			InternalSecondaryActionNotifIconImage.WidthRequest = notifIconWidth;
			InternalSecondaryActionNotifIconImage.HeightRequest = notifIconHeight;
			
			if (notifIconSource != null)
			{
				InternalSecondaryActionNotifIconImage.IsVisible = true;
			}
		}
		
		public Thickness ContentPadding
		{
			set => SetValue(ContentPaddingProperty, value);
			get => (Thickness)GetValue(ContentPaddingProperty);
		}

		public double ContentSpacing
		{
			set => SetValue(ContentSpacingProperty, value);
			get => (double)GetValue(ContentSpacingProperty);
		}
    }
}
