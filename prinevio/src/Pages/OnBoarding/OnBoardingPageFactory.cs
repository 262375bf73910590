/*
 * Builds the onboarding screens as PeContentPage objects, one factory method per screen.
 * CreatePage1 returns a dedicated first-page type. Pages 2 to 9 each read a title and a
 * description from AppResources, pick an icon file, and fill a FormatLabelConverter with a
 * page-specific sequence of the two shared span styles. They then all hand off to CreatePageView,
 * which assembles the preview, title, spacer and formatted description into an OnboardingPageView.
 * The only shared state is the two static span objects, which are reused by every converter.
 */
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Component.Onboarding;
using System.Collections.Generic;
using NormeZo.Commons.Converters.FormatText;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Onboarding
{
    public static class OnBoardingPageFactory
    {
        /// <summary>
        /// A single static instance that is added to every converter, sometimes twice in the same
        /// list, so changing its properties changes the bold style on every page built afterwards.
        /// </summary>
        static FormattedLabelSpan boldSpan = new FormattedLabelSpan
        {
            ForegroundColor = Pages.Constants.UIConstants.CONTENT_BOLD_TEXT_TEXT_COLOR,
            FontSize = 14,
            FontFamily = Pages.Constants.UIConstants.CONTENT_BOLD_TEXT_FONT_FAMILY
        };
        /// <summary>
        /// Shared the same way as boldSpan; it also uses size 14 and differs only in its colour and
        /// font family constants.
        /// </summary>
        static FormattedLabelSpan simpleSpan = new FormattedLabelSpan
        {
            ForegroundColor = Pages.Constants.UIConstants.CONTENT_SIMPLE_TEXT_TEXT_COLOR,
            FontSize = 14,
            FontFamily = Pages.Constants.UIConstants.CONTENT_SIMPLE_TEXT_FONT_FAMILY
        };

        /// <summary>
        /// Does not go through CreatePageView, so this page has no converter, icon preview or
        /// shared layout from this class.
        /// </summary>
        public static PeContentPage CreatePage1()
        {
            return new Onboarding.FirstPage.OnBoardingFirstPage();
        }

        public static PeContentPage CreatePage2()
        {
            string Title = Sources.Res.AppResources.OnboardingPage2Title;
            string description = Sources.Res.AppResources.OnboardingPage2Description;
            // An image file name given to OnboardingPreview with the constant icon width and
            // height, not a resource key.
            string icon = "onboarding_new_install_status_update.png";

            // A new converter is made per page so each page gets its own span list, while the span
            // objects themselves stay shared.
            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            // Page 2 uses four alternating entries starting with bold (bold, simple, bold,
            // simple); the order in which spans are added is the order of styles given to the
            // converter.
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);

            return CreatePageView(Title, icon, description, descriptionFormater);
        }

        public static PeContentPage CreatePage3()
        {
            string Title = Sources.Res.AppResources.OnboardingPage3Title;
            string description = Sources.Res.AppResources.OnboardingPage3Description;
            string icon = "onboarding_new_install_agency.png";

            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            // Page 3 starts with the simple style and uses three entries (simple, bold, simple).
            descriptionFormater.SpanFormats.Add(simpleSpan);
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);

            return CreatePageView(Title, icon, description, descriptionFormater);
        }

        public static PeContentPage CreatePage4()
        {
            string Title = Sources.Res.AppResources.OnboardingPage4Title;
            string description = Sources.Res.AppResources.OnboardingPage4Description;
            string icon = "onboarding_new_install_mail.png";

            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            // Only two entries here (bold, simple), the same pair used by pages 6, 8 and 9.
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);

            return CreatePageView(Title, icon, description, descriptionFormater);
        }

        public static PeContentPage CreatePage5()
        {
            string Title = Sources.Res.AppResources.OnboardingPage5Title;
            string description = Sources.Res.AppResources.OnboardingPage5Description;
            string icon = "onboarding_new_install_indemnity.png";

            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            // Page 5 is the only page with four entries starting with the simple style (simple,
            // bold, simple, bold).
            descriptionFormater.SpanFormats.Add(simpleSpan);
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);
            descriptionFormater.SpanFormats.Add(boldSpan);


            return CreatePageView(Title, icon, description, descriptionFormater);

        }

        public static PeContentPage CreatePage6()
        {
            string Title = Sources.Res.AppResources.OnboardingPage6Title;
            string description = Sources.Res.AppResources.OnboardingPage6Description;
            string icon = "onboarding_new_install_upload.png";

            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);

            return CreatePageView(Title, icon, description, descriptionFormater);

        }

        public static PeContentPage CreatePage7()
        {
            string Title = Sources.Res.AppResources.OnboardingPage7Title;
            string description = Sources.Res.AppResources.OnboardingPage7Description;
            string icon = "onboarding_new_install_agent.png";

            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            descriptionFormater.SpanFormats.Add(simpleSpan);
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);

            return CreatePageView(Title, icon, description, descriptionFormater);
        }

        public static PeContentPage CreatePage8()
        {
            string Title = Sources.Res.AppResources.OnboardingPage8Title;
            string description = Sources.Res.AppResources.OnboardingPage8Description;
            string icon = "onboarding_new_install_status_change.png";

            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);

            return CreatePageView(Title, icon, description, descriptionFormater);
        }

        public static PeContentPage CreatePage9()
        {
            string Title = Sources.Res.AppResources.OnboardingPage9Title;
            string description = Sources.Res.AppResources.OnboardingPage9Description;
            string icon = "onboarding_new_install_attestation.png";

            FormatLabelConverter descriptionFormater = new FormatLabelConverter();
            descriptionFormater.SpanFormats.Add(boldSpan);
            descriptionFormater.SpanFormats.Add(simpleSpan);

            return CreatePageView(Title, icon, description, descriptionFormater);
        }

        /// <summary>
        /// Shared builder for pages 2 to 9. It runs the converter on the raw description and casts
        /// the result to FormattedString, which is then wrapped in an OnBoardingFeatureView. The
        /// content list holds, in order, the title label, a spacer and the feature view. The data
        /// object fixes the background colour, the status bar colour and the value 460 for every
        /// page.
        /// </summary>
        private static OnboardingPageView CreatePageView(string Title, string icon, string description, FormatLabelConverter descriptionFormater)
        {
            //page preview
            var onBoardingPagePreview = new OnboardingPreview(icon, Pages.Constants.UIConstants.ONBOARDING_NEW_INSTALL_ICON_WIDTH, Pages.Constants.UIConstants.ONBOARDING_NEW_INSTALL_ICON_HEIGHT);
            //content

            var onBoardingContent = new List<View>();

            //Titre
            onBoardingContent.Add(new Label { Text = Title, Style = Pages.Constants.StylesConstants.ONBOARDING_TITLE_STYLE });

            // A fixed 20-unit gap between the title and the formatted description.
            onBoardingContent.Add(new BoxView { HeightRequest = 20 });

            //Ligne 1
            onBoardingContent.Add(new Onboarding.OtherPages.OnBoardingFeatureView((FormattedString)descriptionFormater.Convert(description, null, null, null)));

            //Page Data
            var onBoardingData = new OnboardingPageData(onBoardingPagePreview, Pages.Constants.UIConstants.ONBOARDING_SCREEN_BACKGROUND_COLOR, onBoardingContent, 460, Pages.Constants.UIConstants.STATUS_BAR_COLOR);

            // Every page built here is bound to the same App.Locator.Onboarding object and uses
            // the same preview height (0.66), preview alignment (0.5) and navigation height.
            return new OnboardingPageView(App.Locator.Onboarding, onBoardingData, previewAreaHeight: .66d, previewAlign: .5d, navigationHeight: Pages.Constants.UIConstants.ONBOARDING_NAVIGATION_HEIGHT);
        }
    }
}
