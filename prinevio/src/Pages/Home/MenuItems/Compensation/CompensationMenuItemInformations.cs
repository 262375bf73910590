/*
 * Holds the text and style of an informational entry in the compensation menu. Two instances
 * compare equal when their texts match, whatever their styles.
 */
using System;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    public class CompensationMenuItemInformations
    {
        public CompensationMenuItemInformations()
        {
        }

        public String InformationsText { get; set; }

        public Style InformationsStyle { get; set; }

        public override bool Equals(object obj)
        {
            var drawerItem = obj as CompensationMenuItemInformations;
            // A null argument, or one of another type, is never equal.
            return drawerItem != null && InformationsText == drawerItem.InformationsText;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
