/*
 * Defines the named styles and a text formatter for the candidate home view as a resource
 * dictionary. The constructor builds a separate dictionary with six keyed entries and merges it
 * into this one. The tablet card style inherits from the phone card style by its resource key, so
 * both must stay resolvable under the same key. The message formatter splits text on '§', the
 * character that the home view model replaces with spaces when it builds the screen-reader version
 * of the message.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using static prinevio.Sources.Pages.Constants.UIConstants;
using NormeZo.Forms.Extras.Converters;
using NormeZo.Forms.Extras.Extensions.ResourceDictionaries;
using static prinevio.Sources.Pages.Constants.StylesConstants;

namespace prinevio.Sources.Pages.Home.Candidate
{
    public class CandidateHomeViewStyles : ResourceDictionary
    {
        public CandidateHomeViewStyles()
        {
            // Building the entries in a separate dictionary keeps this instance's own collection
            // empty until the merge.
            this.MergeWith(CreateResourceDictionary());
        }

        private static ResourceDictionary CreateResourceDictionary()
        {
            var styles = new ResourceDictionary();
            styles.Add("CandidateCardPhoneStyle", GetCandidateCardPhoneStyle());
            styles.Add("CandidateCardTabletStyle", GetCandidateCardTabletStyle());
            styles.Add("CandidateDashboardIconeStyle", GetCandidateDashboardIconeStyle());
            styles.Add("CandidateDashboardTitleStyle", GetCandidateDashboardTitleStyle());
            styles.Add("CandidateDashboardMessageStyle", GetCandidateDashboardMessageStyle());
            styles.Add("CandidateDashboardMessageFormatter", GetCandidateDashboardMessageFormatter());
            return styles;
        }
        private static Style GetCandidateCardPhoneStyle()
        {
            var style = new Style(typeof(UIContentView));
            // The phone card requests the tablet maximum width and is centred horizontally, on a
            // white background.
            style.Setters.Add(new Setter() { Property = VisualElement.WidthRequestProperty, Value = MAX_WIDTH_TABLET });
            style.Setters.Add(new Setter() { Property = VisualElement.BackgroundColorProperty, Value = PRIMARY_WHITE_COLOR });
            style.Setters.Add(new Setter() { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            // On phones the card stretches to fill the available height.
            style.Setters.Add(new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            return style;
        }

        private static Style GetCandidateCardTabletStyle()
        {
            // BaseResourceKey lets the tablet style inherit the phone card's width, background and
            // horizontal options. The vertical setter below replaces FillAndExpand with Start, so
            // on tablets the card sits at the top of its space instead of filling the height.
            var style = new Style(typeof(UIContentView))
            {
                BaseResourceKey = "CandidateCardPhoneStyle"
            };
            // Thickness(0, 26) means no horizontal margin and 26 above and below the card.
            style.Setters.Add(new Setter() { Property = View.MarginProperty, Value = new Thickness(0, 26) });
            // The border setters apply only to the tablet card; the phone card gets no border from
            // these styles.
            style.Setters.Add(new Setter() { Property = UIContentView.BorderWidthProperty, Value = 1 });
            style.Setters.Add(new Setter() { Property = UIContentView.BorderRadiusProperty, Value = 3 });
            style.Setters.Add(new Setter() { Property = UIContentView.BorderColorProperty, Value = CANDIDATE_DASHBOARD_TABLET_BORDER_COLOR });
            style.Setters.Add(new Setter() { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start });
            return style;
        }

        private static Style GetCandidateDashboardIconeStyle()
        {
            var style = new Style(typeof(Image));
            style.Setters.Add(new Setter() { Property = Image.SourceProperty, Value = CANDIDATE_DASHBOARD_ICON });
            // The dashboard icon is fixed at 138 by 130.
            style.Setters.Add(new Setter() { Property = VisualElement.WidthRequestProperty, Value = 138d });
            style.Setters.Add(new Setter() { Property = VisualElement.HeightRequestProperty, Value = 130d });
            return style;
        }

        private static Style GetCandidateDashboardTitleStyle()
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter() { Property = Label.FontSizeProperty, Value = 20 });
            style.Setters.Add(new Setter() { Property = Label.FontFamilyProperty, Value = FONT_FAMILY_REGULAR });
            style.Setters.Add(new Setter() { Property = Label.TextColorProperty, Value = PRIMARY_BLUE_COLOR });
            style.Setters.Add(new Setter() { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
            return style;
        }

        private static Style GetCandidateDashboardMessageStyle()
        {
            // BasedOn inherits every setter of the shared simple-text style and adds only centred
            // alignment.
            var style = new Style(typeof(UILabel))
            {
                BasedOn = CONTENT_SIMPLE_TEXT
            };
            style.Setters.Add(new Setter() { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
            return style;
        }

        private static FormatLabelConverter GetCandidateDashboardMessageFormatter()
        {
            // '§' marks where one span ends and the next begins. The two span formats are listed
            // in order, regular then bold, both at size 14, and they differ in colour and font
            // family.
            return new FormatLabelConverter
            {
                SpanSeparator = "§",
                SpanFormats = {
                    new FormattedLabelSpan{ FontSize = 14, ForegroundColor = CONTENT_SIMPLE_TEXT_TEXT_COLOR, FontFamily = CONTENT_SIMPLE_TEXT_FONT_FAMILY},
                    new FormattedLabelSpan{ FontSize = 14, ForegroundColor = CONTENT_BOLD_TEXT_TEXT_COLOR, FontFamily = CONTENT_BOLD_TEXT_FONT_FAMILY},
                }
            };
        }
    }
}
