/*
 * Builds a centred, top-aligned label that shows the formatted description it is given, with a
 * line height of 17 and a width request of 460.
 */
namespace prinevio.Sources.Pages.Onboarding.OtherPages
{
    using NormeZo.Commons.Components;
    using Xamarin.Forms;

    public class OnBoardingFeatureView : ZaltevanLabel
    {
        public OnBoardingFeatureView(FormattedString description)
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand;
            VerticalOptions = LayoutOptions.Start;

            HorizontalTextAlignment = TextAlignment.Center;
            FormattedText = description;
            LineHeight = 17;
            WidthRequest = 460;
        }
    }
}
