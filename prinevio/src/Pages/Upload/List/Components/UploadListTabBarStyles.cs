/*
 * Builds the resource dictionary holding the two label styles for tab bar titles, registered under
 * the UNSELECTED_TITLE and SELECTED_TITLE keys that tab items use to restyle themselves. The
 * styles are built into a separate dictionary and merged into this one on construction. The
 * selected style is derived from the unselected one, so the two can differ only in text color.
 */
using System.Collections.Generic;
using NormeZo.Forms.Extras.Extensions.ResourceDictionaries;
using Xamarin.Forms;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.Upload.List.Components
{
    public class UploadListTabBarStyles : ResourceDictionary
    {
        /// <summary>
        /// These keys are the only link between this dictionary and the tab items, so renaming one
        /// means changing the lookups that read it.
        /// </summary>
        public static readonly string UNSELECTED_TITLE = "TabBarItemUnselectedStyle";
        public static readonly string SELECTED_TITLE = "TabBarItemSelectedStyle";

        public UploadListTabBarStyles()
        {
            this.MergeWith(CreateResourceDictionary());
        }

        private static ResourceDictionary CreateResourceDictionary()
        {
            var resources = new ResourceDictionary();
            // The unselected style is registered first under its key because the selected style
            // names that key as its base.
            resources.Add(UNSELECTED_TITLE, GetTabBarItemUnselectedSyle());
            resources.Add(SELECTED_TITLE, GetTabBarItemSelectedSyle());
            return resources;
        }

        private static Style GetTabBarItemUnselectedSyle()
        {
            var tabBarUnselectedItemStyle = new Style(typeof(Label));
            // Centering both ways keeps each title in the middle of its equal-width column.
            tabBarUnselectedItemStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            tabBarUnselectedItemStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            tabBarUnselectedItemStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_MEDIUM });
            tabBarUnselectedItemStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12 });
            tabBarUnselectedItemStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = UIConstants.NORMAL_TAB_TEXT_COLOR });
            return tabBarUnselectedItemStyle;
        }

        private static Style GetTabBarItemSelectedSyle()
        {
            // Through BaseResourceKey, the style resolves its base by key at runtime. It therefore
            // inherits the centering, medium font family and size 12, and it overrides only the
            // text color below.
            var tabBarSelectedItemStyle = new Style(typeof(Label))
            {
                BaseResourceKey = UNSELECTED_TITLE
            };
            tabBarSelectedItemStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = UIConstants.SELECTED_TAB_TEXT_COLOR });
            return tabBarSelectedItemStyle;
        }
    }
}
