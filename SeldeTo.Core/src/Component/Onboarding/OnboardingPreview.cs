/*
 * Holds a preview image source with the width and height passed at construction; all three stay
 * settable afterwards.
 */
using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Onboarding
{
    public class OnboardingPreview
    {
        public OnboardingPreview(String source, Double width, Double height)
        {
            ImageSource = source;
            OriginalWidth = width;
            OriginalHeight = height;
        }

        public String ImageSource { get; set; }

        public Double OriginalWidth { get; set; }

        public Double OriginalHeight { get; set; }
    }
}
