/*
 * Shows a home-screen tile that promotes an app, with its title, information text, button label,
 * styles and icon all read from a HomeAppMenuItemViewDelegate. Init builds a ViewLoadingManager
 * over the indicator, layout and gesture view. Each view update lets that manager switch between
 * loading and content, then refreshes the accessibility name.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.ContentViews;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Services.Pages;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Home.MenuItems.Components;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewDelegates;

namespace prinevio.Sources.Pages.Home.Candidate.AppPromoteTile
{
	public partial class CandidateAppPromoteItem : HomeMenuItemBase
	{
        ViewLoadingManager _loadingManager;
 
		/// <summary>
		/// Narrows the base delegate by a cast, so a delegate of any other type throws when this is
		/// read.
		/// </summary>
		public new HomeAppMenuItemViewDelegate ViewDelegate => (HomeAppMenuItemViewDelegate) base.ViewDelegate;
        
		public CandidateAppPromoteItem()
		{
			InitializeComponent ();
		}

		protected override void Init()
		{
		    // The lambdas are read on each ManageLoading call, so the current UiIsLoading value
		    // decides what shows. The manager is built before base.Init because OnUpdatingView
		    // uses it.
		    _loadingManager = new ViewLoadingManager(PrimaryLoadingIndicator, PrimaryLayout, PrimaryGestureView, 
                                                     () => UiIsLoading, null, null, () => RefreshAccessibilityName());
            
			base.Init();
		}

		protected override void OnUpdatingView(bool updating)
		{
		    _loadingManager.ManageLoading();
			RefreshAccessibilityName();
		}

		protected override void RefreshAccessibilityName()
		{
			// Vm.IsLoading picks between the loading and the normal accessible name.
			PrimaryGestureView.AccessibilityName = Vm.IsLoading ? ViewDelegate.LoadingAccessibilityName.FormatAccessible() 
                                                                : ViewDelegate.AccessibilityName.FormatAccessible();
		}
		
		protected override void RefreshBackground()
		{
		    SetBackgroundColor(PrimaryGestureView);
		}

		protected override void RefreshCommands()
		{
			PrimaryGestureView.TouchUpCommand = UiPrimaryCommand;
		}

		protected override void RefreshTexts()
		{
		    // Phone and tablet buttons get the same text and styles, so both layouts match.
		    TitleLabel.Text = ViewDelegate.Title;
		    ActionLabel.Text = ViewDelegate.InformationsText;
			ButtonForPhonesLabel.Text = ViewDelegate.ButtonLabel;
			ButtonForPhonesLabel.Style = ViewDelegate.ButtonLabelStyle;
			ButtonForPhonesContainer.Style = ViewDelegate.ButtonLabelContainerStyle;
			ButtonForTabletsLabel.Text = ViewDelegate.ButtonLabel;
			ButtonForTabletsLabel.Style = ViewDelegate.ButtonLabelStyle;
		    ButtonForTabletsContainer.Style = ViewDelegate.ButtonLabelContainerStyle;
		}

		protected override void RefreshIcons()
		{
		    AppIcon.Source = (ImageSource) ViewDelegate.Icon;
		    AppIcon.WidthRequest = ViewDelegate.IconWidthRequest;
		    AppIcon.HeightRequest = ViewDelegate.IconHeightRequest;
		}

		/// <summary>
		/// Left empty, so this tile shows no notification.
		/// </summary>
		protected override void RefreshNotif() { }
	}
}
