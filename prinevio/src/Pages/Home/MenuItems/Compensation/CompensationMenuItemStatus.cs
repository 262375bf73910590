/*
 * Bundles compensation and allocation request data into one value and passes it to interchangeable
 * providers, each of which exposes a text and a label style. A menu item status groups three
 * providers (status, information and action) with an icon, the icon's size and an optional
 * accessibility text function. Callers pass the current data to a provider's Update before reading
 * its Text; only the dynamic provider changes its text in response.
 */
using System;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation
{
    /// <summary>
    /// Passed by value to each provider's Update; a default instance carries null for both members.
    /// </summary>
    public struct CompensationItemDataSources
    {
        public CompensationData CompensationData { get; set; }

        public AllocationRequestData AllocationRequestData { get; set; }
    }

    /// <summary>
    /// Fills the information slot when a status has no information line; its text is always empty
    /// and Update does nothing.
    /// </summary>
    public class EmptyStyledTextProvider : IMenuItemStyledTextProvider
    {
        public string Text => string.Empty;

        /// <summary>
        /// Each read builds a new, empty Label style rather than returning a shared instance.
        /// </summary>
        public Style Style => new Style(typeof(Label));

        public void Update(CompensationItemDataSources dataSources)
        {
            
        }
    }
    
    public class ConstantTextProvider : IMenuItemStyledTextProvider
    {
        public string Text { get; private set; }
        
        public Style Style { get; private set; }

        public ConstantTextProvider(string text, Style textStyle)
        {
            Text = text;
            Style = textStyle;
        }

        public void Update(CompensationItemDataSources dataSources)
        {
        }
    }

    public class DynamicTextProvider : IMenuItemStyledTextProvider
    {
        private readonly Func<CompensationItemDataSources, string> _dynamicTextFunc;

        /// <summary>
        /// Stays null until the first Update call, because the constructor only stores the function
        /// and the style.
        /// </summary>
        public string Text { get; private set; }

        public Style Style { get; private set; }

        public DynamicTextProvider(Func<CompensationItemDataSources, string> dynamicTextFunc, Style textStyle)
        {
            _dynamicTextFunc = dynamicTextFunc;
            Style = textStyle;
        }

        public void Update(CompensationItemDataSources dataSources)
        {
            // The function runs again on every Update, so the text follows the latest data; the
            // constructor does not reject a null function, and a null function makes this call
            // throw.
            Text = _dynamicTextFunc.Invoke(dataSources);
        }
    }

    /// <summary>
    /// The providers are read-only once the status is built, while the type, the icon data and the
    /// accessibility function can be reassigned.
    /// </summary>
    public class CompensationMenuItemStatus
    {
        public IMenuItemStyledTextProvider StatusTextProvider { get; }
        public IMenuItemStyledTextProvider InformationTextProvider { get; }
        public IMenuItemStyledTextProvider ActionTextProvider { get; }
        
        public CompensationMenuItemStatusType Type { get; set; }
        
        public string StatusIcon { get; set; }

        public double StatusIconWidth { get; set; }

        public double StatusIconHeight { get; set; }
        
        public Func<CompensationData, AllocationRequestData, string> InformationsAccessibility { get; set; }

        public CompensationMenuItemStatus(CompensationMenuItemStatusType menuItemType, string icon, double iconWidth, double iconHeight,
            IMenuItemStyledTextProvider textProvider, IMenuItemStyledTextProvider infoProvider, IMenuItemStyledTextProvider actionProvider, 
            Func<CompensationData, AllocationRequestData, string> accessibilityProvider = null)
        {
            Type = menuItemType;
            StatusIcon = icon;
            StatusIconWidth = iconWidth;
            StatusIconHeight = iconHeight;
            StatusTextProvider = textProvider;
            InformationTextProvider = infoProvider;
            ActionTextProvider = actionProvider;
            InformationsAccessibility = accessibilityProvider;
        }
        
        /// <summary>
        /// Shorter form for states without an information line: it puts an empty provider in that
        /// slot and leaves InformationsAccessibility null.
        /// </summary>
        public CompensationMenuItemStatus(CompensationMenuItemStatusType menuItemType, string icon, double iconWidth, double iconHeight,
            IMenuItemStyledTextProvider textProvider, IMenuItemStyledTextProvider actionProvider)
        {
            Type = menuItemType;
            StatusIcon = icon;
            StatusIconWidth = iconWidth;
            StatusIconHeight = iconHeight;
            StatusTextProvider = textProvider;
            InformationTextProvider = new EmptyStyledTextProvider();
            ActionTextProvider = actionProvider;
        }
    }
}
