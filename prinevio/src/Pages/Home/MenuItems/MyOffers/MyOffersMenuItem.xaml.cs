/*
 * Builds a stacked-layout menu entry that loads its markup-defined children, sets a one-pixel
 * padding, then styles ActionTextLabel with a code-built label style.
 */
namespace prinevio.Sources.Pages.Home.MenuItems.MyOffers
{
    using SeldeTo.Analytics;
    using SeldeTo.Core.Localization;
    using prinevio.Sources.Pages.Constants;
    using Xamarin.Forms;

    public partial class MyOffersMenuItem : NormeZo.Commons.Components.ZaltevanStackLayout
    {
        #region public methods

        public MyOffersMenuItem()
        {
            // This must run before InitActionTextStyle, which reads ActionTextLabel and so needs
            // the markup loaded first.
            InitializeComponent();
            Padding = UIConstants.OnePixel;
            InitActionTextStyle();
        }

        #endregion

        #region private methods

        private void InitActionTextStyle()
        {
            Style style = new Style(typeof(Label));
            style.Setters.Add(new Setter() { Property = Label.TextColorProperty, Value = UIConstants.HOME_MY_OFFERS_ACTION_TEXT_COLOR });
            style.Setters.Add(new Setter() { Property = Label.FontSizeProperty, Value = 12d });
            style.Setters.Add(new Setter() { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT });
            // This replaces any style previously set on the label.
            ActionTextLabel.Style = style;
        }
        #endregion
    }
}
