/*
 * Holds the data for one onboarding page: a preview image with its background color, the feature
 * views, a width limit for tablets and a header color.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Onboarding
{
    public class OnboardingPageData
    {
        public OnboardingPageData(OnboardingPreview preview, Color previewBackgroundColor, List<View> features, Double maxWidthTablet, Color headerBackgroundColor = default(Color))
        {
            Preview = preview;
            PreviewBackgroundColor = previewBackgroundColor;
            Features = features;
            MaxWidthTablet = maxWidthTablet;

            // A header color that is omitted, or equal to default(Color), falls back to the
            // preview background, so the header then shares the preview's color.
            HeaderBackgroundColor = headerBackgroundColor == default(Color) ? previewBackgroundColor : headerBackgroundColor;
        }

        public OnboardingPreview Preview { get; private set; }

        public Color PreviewBackgroundColor { get; private set; }

        public Color HeaderBackgroundColor { get; private set; }

        public List<View> Features { get; private set; }

        public Double MaxWidthTablet { get; private set; }
    }
}
