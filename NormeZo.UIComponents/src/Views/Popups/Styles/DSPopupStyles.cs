/*
 * Builds a keyed resource dictionary holding one action sheet popup style. The style uses the
 * design-system callout label style for its title, a #F0F0F0 background and a close button 35 wide
 * and 40 high. The constructor copies the entries into itself, so the class can be used directly
 * as a resource dictionary. The static methods return standalone copies.
 */
using System;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Utils;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Popups.Styles
{
    [Obsolete("Use DSActionSheetPopup instead")]
    public class DSPopupStyles : ResourceDictionary
    {
        [Obsolete("Use DSActionSheetPopup instead")]
        public DSPopupStyles()
        {
            // A new Style instance is created for each construction, so separate dictionaries
            // never share one Style object.
            var resourceDictionary = CreateResourceDictionary();
            foreach (var pair in resourceDictionary)
                Add(pair.Key, pair.Value);
        }

        [Obsolete("Use DSActionSheetPopup instead")]
        public static ResourceDictionary CreateResourceDictionary()
        {
            return new ResourceDictionary
            {
                { "DSActionSheetPopupStyle", GetDSActionSheetPopupStyle() }
            };
        }

        [Obsolete("Use DSActionSheetPopup instead")]
        public static Style GetDSActionSheetPopupStyle() => new Style(typeof(AbstractActionSheetPopup))
        {
            Setters =
            {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F0F0F0") },
                new Setter { Property = AbstractActionSheetPopup.TitleStyleProperty, Value = DSStyles.DS_BASELABEL_CALLOUT },
                new Setter { Property = AbstractActionSheetPopup.CloseButtonWidthProperty, Value = 35 },
                new Setter { Property = AbstractActionSheetPopup.CloseButtonHeightProperty, Value = 40 },
            },
        };
    }
}
