using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Constants
{
    /// <summary>
    /// Shared label styles for the home menu tiles, built once by the static constructor.
    /// </summary>
    public static class ItemStylesConstants
    {
        public static Style ACTION_TEXT_STYLE;
        public static Style STATUS_TEXT_DISABLED_STYLE;
        public static Style STATUS_TEXT_UNAVAILABLE_STYLE;
        public static Style BIG_ITEM_STATUS_TEXT_DISABLED_STYLE;
        public static Style BIG_ITEM_STATUS_TEXT_UNAVAILABLE_STYLE;
        public static Style INFORMATIONS_TEXT_STYLE;
        public static Style SECONDARY_ACTION_TEXT_STYLE;
        public static Style SECONDARY_ACTION_DISABLED_TEXT_STYLE;

        /// <summary>
        /// Order matters here: each BasedOn style must be assigned before the style derived from it
        /// is built, otherwise BasedOn would be null.
        /// </summary>
        static ItemStylesConstants()
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_DEFAULT_TEXT_COLOR });
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
            style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT });
            ACTION_TEXT_STYLE = style;

            // Base status style: 14pt, left-aligned; the three status variants below inherit from
            // it.
            style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_DISABLED });
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_FONT_FAMILY });
            style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            STATUS_TEXT_DISABLED_STYLE = style;

            // Same as the disabled status style, only the text color differs.
            style = new Style(typeof(Label));
            style.BasedOn = STATUS_TEXT_DISABLED_STYLE;
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_UNAVAILABLE });
            STATUS_TEXT_UNAVAILABLE_STYLE = style;

            // Big tiles center the status text; color, size and font come from the disabled style.
            style = new Style(typeof(Label));
            style.BasedOn = STATUS_TEXT_DISABLED_STYLE;
            style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
            BIG_ITEM_STATUS_TEXT_DISABLED_STYLE = style;

            // Built on the big-item style so it keeps centered alignment and only swaps the color.
            style = new Style(typeof(Label));
            style.BasedOn = BIG_ITEM_STATUS_TEXT_DISABLED_STYLE;
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_STATUS_TEXT_COLOR_UNAVAILABLE });
            BIG_ITEM_STATUS_TEXT_UNAVAILABLE_STYLE = style;

            style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_INFORMATIONS_TEXT_COLOR });
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
            style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT });
            INFORMATIONS_TEXT_STYLE = style;

            // Secondary actions use 11pt, one point smaller than the main action text.
            style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR });
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 11d });
            style.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_LIGHT });
            SECONDARY_ACTION_TEXT_STYLE = style;

            // Only the color is overridden; size and font are inherited from the secondary action
            // style.
            style = new Style(typeof(Label));
            style.BasedOn = SECONDARY_ACTION_TEXT_STYLE;
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = HomeDefaultConstants.HOME_ACTION_BAR_SECONDARY_ACTION_TEXT_COLOR_DISABLED });
            SECONDARY_ACTION_DISABLED_TEXT_STYLE = style;
        }
    }
}
