/*
 * Sets up a one-page update onboarding screen. The constructor styles the navigation bar, page
 * indicators, icons, exit button and skip button from shared constants. It then adds the single
 * page built by CreatePage1 and hooks two view-model events. CreatePage1 lays out a title, spacers
 * and two feature rows above a preview illustration. It passes these to CreateOnboardingPage,
 * which wraps them with a white background and a 460 maximum width into an OnboardingPageView.
 * When the view model reports onboarding done, DisplayMode switches to the bottom placeholder, and
 * each page change sends the new page index to the view model.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Enum;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Component.Onboarding;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Onboarding.OnboardingUpdate {
  public partial class PeOnboardingUpdateMainPage : OnboardingPageBase {
    /// <summary>
    /// Passed with PREVIEW_SCALE_RATIO_THRESHOLD to every OnboardingPageView that
    /// CreateOnboardingPage builds, so changing either affects all pages made through it.
    /// </summary>
    private static readonly double SPLIT_RATIO = 0.45;
    private static readonly double PREVIEW_SCALE_RATIO_THRESHOLD = 0.25;
    private static readonly double PREVIEW_MAX_WIDTH = 516;
    private static readonly double PREVIEW_MAX_HEIGHT = 550;
    private static readonly double TITLE_BOTTOM_MARGIN = 20;
    /// <summary>
    /// Height of the transparent BoxView spacers that CreatePage1 places after the title and
    /// between the two feature rows.
    /// </summary>
    private static readonly double FEATURES_SPACING = 16;

    /// <summary>
    /// The base receives the locator's OnboardingUpdate view model, and Vm later reads it back as
    /// the typed view model, so Vm must not be used before this call.
    /// </summary>
    public PeOnboardingUpdateMainPage() : base(App.Locator.OnboardingUpdate) {
      InitializeComponent();
      NavigationPage.SetHasNavigationBar(this, false);
      BackgroundColor = UIConstants.ONBOARDING_UPDATE_BACKGROUNG_COLOR;
      NavigationColor = UIConstants.ONBOARDING_NAVIGATION_BACKGROUND_COLOR;
      NavigationHeight = UIConstants.ONBOARDING_NAVIGATION_HEIGHT;
      PageIndicatorNormalColor = UIConstants.ONBOARDING_NAVIGATION_PAGE_INDICATOR_NORMAL_COLOR;
      PageIndicatorSelectedColor = UIConstants.ONBOARDING_NAVIGATION_PAGE_INDICATOR_SELECTED_COLOR;
      NextIcon = "default_onboarding_navigation_next_page.png";
      NextIconHeight = UIConstants.ONBOARDING_NAVIGATION_ICON_HEIGHT;
      NextIconWidth = UIConstants.ONBOARDING_NAVIGATION_ICON_WIDTH;
      PreviousIcon = "default_onboarding_navigation_previous_page.png";
      PreviousIconHeight = UIConstants.ONBOARDING_NAVIGATION_ICON_HEIGHT;
      PreviousIconWidth = UIConstants.ONBOARDING_NAVIGATION_ICON_WIDTH;
      // Based on BLUE_BUTTON, the exit button fills the width, sits at the bottom and shows the
      // localized footer title with a corner radius of 3 and font size 15.
      NavigationExitButtonStyle = new Style(typeof(ZaltevanNativeButton)) {
        BasedOn = StylesConstants.BLUE_BUTTON,
        Setters = {
          new Setter {
            Property = View.HorizontalOptionsProperty,
            Value = LayoutOptions.FillAndExpand
          },
          new Setter {
            Property = View.VerticalOptionsProperty,
            Value = LayoutOptions.End
          },
          new Setter {
            Property = ZaltevanNativeButton.BorderRadiusProperty,
            Value = 3
          },
          new Setter {
            Property = ZaltevanNativeButton.FontSizeProperty,
            Value = 15d
          },
          new Setter {
            Property = ZaltevanNativeButton.TextProperty,
            Value = AppResources.OnboardingUpdateFooterButtonTitle
          },
          new Setter {
            Property = ZaltevanNativeButton.FontFamilyProperty,
            Value = UIConstants.FONT_FAMILY_MEDIUM
          }
        }
      };
      // Binds the skip button's command to the view model, so this step depends on the view model
      // passed to the base constructor.
      SkipZaltevanNativeButtonStyle = new Style(typeof(ZaltevanNativeButton)) {
        BasedOn = StylesConstants.SKIP_BUTTON,
        Setters = {
          new Setter {
            Property = ZaltevanNativeButton.CommandProperty,
            Value = Vm.SkipOnboardingPageCommand
          }
        }
      };
      NavigationMaxWidth = 460d;
      SkipButtonContainerAlpha = 0.87;
      SkipButtonContainerBackgroundColor = Color.Transparent;
      double bottomNavigationHeight = NavigationHeight + NavigationExitButtonHeight;
      // Only one child page is added, so the indicator and next/previous navigation operate over a
      // single page.
      Children.Add(CreatePage1());
      // subscribe to onboard done
      Vm.OnOnboardingDone += () => {
        // Runs every time the view model raises OnOnboardingDone for as long as this page is
        // subscribed.
        DisplayMode = DisplayType.OnboardingUpdateBottomPlaceHolder;
      };
      CurrentPageChanged += HandleOnCurrentPageChanged;
    }

    private void HandleOnCurrentPageChanged(object sender, EventArgs e) {
      // Sends the zero-based position of the shown page, which is 0 for the single page added
      // here.
      Vm.OnCurrentPageChanged(Children.IndexOf(CurrentPage));
    }

    /// <summary>
    /// Each read calls the generic Vm&lt;T&gt;() helper with this view-model type.
    /// </summary>
    public PeOnboardingUpdatePageViewModel Vm => Vm<PeOnboardingUpdatePageViewModel>();

    public static PeContentPage CreatePage1() {
      List<View> viewList = new List<View>();
      viewList.Add(new Label {
        Text = AppResources.OnboardingUpdatePage1Title,
        Style = StylesConstants.ONBOARDING_TITLE_STYLE
      });
      viewList.Add(new BoxView {
        Color = Color.Transparent,
        HeightRequest = FEATURES_SPACING
      });
      // The image name and its two numeric arguments go to OnboardingFeatureView together with the
      // localized message.
      viewList.Add(new OnboardingFeatureView("onboarding_update_DAL_indemnity.png", 30, 30, AppResources.OnboardingUpdatePage1FirstMessage));
      viewList.Add(new BoxView {
        Color = Color.Transparent,
        HeightRequest = FEATURES_SPACING
      });
      viewList.Add(new OnboardingFeatureView("onboarding_update_history_payment.png", 30, 28, AppResources.OnboardingUpdatePage1SecondMessage));
      // The illustration is given with the two numbers 224 and 205, which are passed unchanged to
      // OnboardingPreview.
      OnboardingPreview preview = new OnboardingPreview("onboarding_update_first_illustration.png", 224, 205);
      return CreateOnboardingPage(
          preview,
          viewList);
    }

    public static OnboardingPageView CreateOnboardingPage(OnboardingPreview preview, List<View> views) {
      // Pairs the preview and views with a white color, a width of 460 and default(Color) as the
      // last argument.
      OnboardingPageData pageData = new OnboardingPageData(
          preview,
          Color.White,
          views,
          460d,
          default(Color));
      return new OnboardingPageView(
          App.Locator.OnboardingUpdate,
          pageData,
          SPLIT_RATIO,
          PREVIEW_SCALE_RATIO_THRESHOLD,
          UIConstants.ONBOARDING_NAVIGATION_HEIGHT);
    }

  }
}
