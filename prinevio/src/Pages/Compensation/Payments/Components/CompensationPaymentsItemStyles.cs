/*
 * Creates the shared Label styles for payment cards once, when the class is first used. Each field
 * is one call to LabelStyle with a color, font size and font family taken from UIConstants.
 */
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Payments.Components
{
    /// <summary>
    /// Label styles of a payment card: entry titles on the left, credited and debited amounts on
    /// the right, the paid total and the withholding tax information.
    /// </summary>
    public static class CompensationPaymentsItemStyles
    {
        public static readonly Style ITEM_ENTRY_TITLE = LabelStyle(UIConstants.COMPENSATION_PAYMENTS_AMOUNT_LABEL_TEXT_COLOR, UIConstants.COMPENSATION_PAYMENTS_AMOUNT_LABEL_FONT_SIZE, UIConstants.FONT_FAMILY_LIGHT);

        /// <summary>
        /// The credit and debit value styles differ only in text color; they share the size and the
        /// medium font.
        /// </summary>
        public static readonly Style ITEM_ENTRY_CREDIT_VALUE = LabelStyle(UIConstants.COMPENSATION_PAYMENTS_AMOUNT_CREDIT_TEXT_COLOR, UIConstants.COMPENSATION_PAYMENTS_AMOUNT_VALUE_FONT_SIZE, UIConstants.FONT_FAMILY_MEDIUM);

        public static readonly Style ITEM_ENTRY_DEBIT_VALUE = LabelStyle(UIConstants.COMPENSATION_PAYMENTS_AMOUNT_DEBIT_TEXT_COLOR, UIConstants.COMPENSATION_PAYMENTS_AMOUNT_VALUE_FONT_SIZE, UIConstants.FONT_FAMILY_MEDIUM);

        public static readonly Style ITEM_PAYMENT_AMOUNT = LabelStyle(UIConstants.COMPENSATION_PAYMENTS_PAYMENT_AMOUNT_TEXT_COLOR, UIConstants.COMPENSATION_PAYMENTS_PAYMENT_AMOUNT_FONT_SIZE, UIConstants.FONT_FAMILY_LIGHT);

        public static readonly Style ITEM_INFO_TEXT_LABEL = LabelStyle(UIConstants.COMPENSATION_PAYMENTS_INFO_TEXT_COLOR, UIConstants.COMPENSATION_PAYMENTS_INFO_TEXT_FONT_SIZE, UIConstants.FONT_FAMILY_LIGHT);

        /// <summary>
        /// Every style made here centers the label vertically in its parent and centers its text
        /// vertically, so labels of different sizes in one row share the same middle line; only
        /// color, size and family vary. A label gets a style only when it is assigned to its Style
        /// property.
        /// </summary>
        private static Style LabelStyle(Color textColor, double fontSize, string fontFamily)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            style.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = textColor });
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = fontFamily });
            return style;
        }
    }
}
