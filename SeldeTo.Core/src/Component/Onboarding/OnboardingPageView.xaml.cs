/*
 * Lays out an onboarding page in one of two modes: a scaled preview image above a feature area, or
 * the feature area alone when the preview would have to shrink too far. The constructor stores the
 * split ratio, threshold and navigation bar height, binds the page data and adds its feature
 * views. UpdateLayout runs when the page appears and on each size change while it is shown. It
 * scales the preview to the space left above the feature area and compares that scale with the
 * threshold to choose the mode.
 */
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Navigation.Page;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Onboarding
{
  public partial class OnboardingPageView : PeContentPage
  {
    const double PREVIEW_PADDING_TOP= 10;
    /// <summary>
    /// Pushes the preview down by one unit and shortens the bottom container by the same amount, so
    /// the preview's lower edge overlaps the container's top edge by one unit.
    /// </summary>
    const double PREVIER_OVERLAP = 1;


    double NavigationBarHeight { get; set; }
    double SplitRatio { get; set; }
    double PreviewScaleRatioThreshold { get; set; }
    public OnboardingPageData Data { get; private set; }

    public OnboardingPageView(
      IPePageViewModel viewModel,
      OnboardingPageData pageData,
      double splitRatio,
      double previewScaleRatioThreshold,
      double navigationBarHeight
      ) : base(viewModel)
    {
      Data = pageData;
      SplitRatio = splitRatio;
      PreviewScaleRatioThreshold = previewScaleRatioThreshold;
      NavigationBarHeight = navigationBarHeight;

      InitializeComponent();

      BindingContext = pageData;

      AddFeatures(pageData.Features);
    }

    public void AddFeatures(List<View> features)
    {
      foreach (View oneView in features)
      {
        FeaturesContainer.Children.Add(oneView);
      }
    }

    public void UpdateLayout()
    {
      // Height is not positive before the first layout pass, so the layout waits until the page
      // has been measured.
      if (Height > 0)
      {
        var imageRatio = ComputePreviewScaleRatio();

        // For example, with a threshold of 0.5 a scale of 0.4 hides the preview.
        if (imageRatio < PreviewScaleRatioThreshold)
        {
          UpdateToLayoutWithoutPreview();
        }
        else
        {
          UpdateToLayoutWithPreview(imageRatio);
        }
      }
    }
    void UpdateToLayoutWithPreview(double imageRatio)
    {
      Preview.IsVisible = true;
      PreviewBackground.IsVisible = true;

      var globalContainerHeight = GetGlobalContainerHeight;

      // The space above the feature area is rounded down to whole units. The preview background
      // and the top of the bottom container both use this value.
      var globalHeight = Math.Floor(globalContainerHeight - GetFeatureHeight());

      // above the split
      var previewWidth = Math.Floor(Data.Preview.OriginalWidth * imageRatio);
      var previewHeight = Math.Floor( Data.Preview.OriginalHeight * imageRatio);

      // Centres the preview horizontally and rests its bottom on the split line.
      var previewX = ( Width -previewWidth)/2;
      var previewY = globalHeight - previewHeight + PREVIER_OVERLAP;

      var previewBounds = new Rectangle(previewX, previewY, previewWidth, previewHeight);
      AbsoluteLayout.SetLayoutBounds(Preview, previewBounds);
      AbsoluteLayout.SetLayoutFlags(Preview, Xamarin.Forms.AbsoluteLayoutFlags.None);

      var previewBackgroundBounds = new Rectangle(0, 0,
        Width, globalHeight
      );
      AbsoluteLayout.SetLayoutBounds(PreviewBackground, previewBackgroundBounds);
      AbsoluteLayout.SetLayoutFlags(PreviewBackground, Xamarin.Forms.AbsoluteLayoutFlags.None);

      var featureHeight = globalContainerHeight - globalHeight - PREVIER_OVERLAP;

      var backgroundBounds = new Rectangle(0, globalHeight,
        Width, featureHeight
      );
      AbsoluteLayout.SetLayoutBounds(BottomContainer, backgroundBounds);
      AbsoluteLayout.SetLayoutFlags(BottomContainer, AbsoluteLayoutFlags.None);
     
      var featureWith = Width;
      var featureStartX = 0;
      var featureHeighNeeded = FeaturesHeight;

      // Centres the feature content in the bottom container after leaving room for the navigation
      // bar. For example, 400 − 60 − 200 gives an offset of 70. The offset goes negative when the
      // content is taller than the space.
      var yAdjust = (featureHeight - NavigationBarHeight - featureHeighNeeded) / 2;

      var bounds = new Rectangle(
        featureStartX, yAdjust, featureWith, featureHeighNeeded);
      AbsoluteLayout.SetLayoutBounds(BottomContent, bounds);
      AbsoluteLayout.SetLayoutFlags(BottomContent, AbsoluteLayoutFlags.None);
    }

    void UpdateToLayoutWithoutPreview()
    {
      Preview.IsVisible = false;
      PreviewBackground.IsVisible = false;

      // Centres the container at the proportional point (0.5, 0.5) at its natural size, and makes
      // the content fill it proportionally.
      AbsoluteLayout.SetLayoutBounds(
        BottomContainer,
        new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize) 
			);
      AbsoluteLayout.SetLayoutFlags(BottomContainer, AbsoluteLayoutFlags.PositionProportional);

      AbsoluteLayout.SetLayoutBounds(BottomContent, new Rectangle(
        0, 0, 1, 1
      ));
      AbsoluteLayout.SetLayoutFlags(BottomContent, AbsoluteLayoutFlags.SizeProportional);

      GlobalContainer.BackgroundColor = Color.White;
    }
    double ComputePreviewScaleRatio()
    {
      // Returns 1 when the header is taller than the page.
      if (GetGlobalContainerHeight < 0)
      {
        return 1;
      }

      // Subtracts the top padding so the scaled preview keeps a gap below the header.
      var globalHeight = GetGlobalContainerHeight - GetFeatureHeight();
      return ComputePreviewScaleRatio(Data.Preview,
      Width,
      globalHeight - PREVIEW_PADDING_TOP
      );
    }

    double GetFeatureHeight()
    {
      // Takes the largest of the stored feature height, the container's height request and the
      // page's share below the split. For example, a height of 800 with a split ratio of 0.6 gives
      // at least 320.
      var layoutFeatureHeighCalculated = Math.Max(
      Math.Max(FeaturesHeight, FeaturesContainer.HeightRequest),
      Height * (1 - SplitRatio)
      );

      return layoutFeatureHeighCalculated;
    }

    double GetGlobalContainerHeight
    {
      get
      {
        return Height - HeaderLayout.Height;
      }
    }
   double ComputePreviewScaleRatio(OnboardingPreview preview, double maxWidth, double maxHeight)
    {
      // Never scales up. If both sides fit strictly, the ratio is 1. Otherwise the smaller ratio
      // is used: 300×600 into 375×400 gives min(1.25, 0.667) = 0.667.
      if (preview.OriginalWidth < maxWidth && preview.OriginalHeight < maxHeight)
      {
        return 1;
      }

      var widthRatio = maxWidth / preview.OriginalWidth;
      var heighRatio = maxHeight / preview.OriginalHeight;

      return Math.Min(widthRatio, heighRatio);
    }

    protected override void OnAppearing()
    {
      base.OnAppearing();
      UpdateLayout();
      // Removing the handler before adding it keeps repeated appearances from attaching it twice.
      SizeChanged -= HandleSizeChanged;
      SizeChanged += HandleSizeChanged;
    }

    protected override void OnDisappearing()
    {
      SizeChanged -= HandleSizeChanged;
    }

    void HandleSizeChanged(object sender, EventArgs e)
    {
      UpdateLayout();
    }

    public double FeaturesHeight { get; set; }

    public double ComputeFeatureHeight()
    {
      // Measures the container's minimum height, using the page's current size as the constraints.
      return FeaturesContainer.GetSizeRequest(Width, Height).Minimum.Height;
    }
  }
}
