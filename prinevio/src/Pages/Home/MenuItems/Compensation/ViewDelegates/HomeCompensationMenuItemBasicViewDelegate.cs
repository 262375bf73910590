/*
 * Provides the compensation item's title, status text, information text, icons and accessibility
 * name. When the user is not logged in or has no user object, fixed not-connected texts and a
 * fixed icon are used. Otherwise each value comes from the view model's MenuItemStatus. Its text
 * providers are updated with the current compensation and allocation request data, possibly null,
 * before their text and style are read.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using Xamarin.Forms;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Home.MenuItems.Compensation.ViewDelegates
{
    public class HomeCompensationMenuItemBasicViewDelegate : HomeMenuBasicItemViewDelegate<HomeCompensationMenuItemViewModel>
    {
        public override string Title => AppResources.HomeCompensationTitleLabel;

        public HomeCompensationMenuItemBasicViewDelegate(HomeCompensationMenuItemViewModel vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter)
            : base(vm, constants, labelConverter)
        {
        }

        public override void UpdateStatusText()
        {
            if (!Vm.IsLoggedIn || Vm.User == null)
            {
                StatusText = AppResources.HomeCompensationNotConnectedLabel;
                // A new style is built on each call from the action bar status constants.
                StatusTextStyle = new Style(typeof(Label))
                {
                    Setters =
                    {
                        new Setter { Property = Label.TextColorProperty, Value = ConstantsConfig.ActionBarStatusTextColor },
                        new Setter { Property = Label.FontFamilyProperty, Value = ConstantsConfig.ActionBarStatusTextFontFamily },
                        new Setter { Property = Label.FontSizeProperty, Value = ConstantsConfig.ActionBarStatusTextFontSize },
                        new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = ConstantsConfig.ActionBarStatusTextAlignment },
                    }
                };
                return;
            }
            // MenuItemStatus is recomputed on each read, so the provider is kept in a local and
            // both updated and read on that same object.
            var textProvider = Vm.MenuItemStatus.StatusTextProvider;
            textProvider.Update(new CompensationItemDataSources
            {
                CompensationData = Vm.CompensationData,
                AllocationRequestData = Vm.AllocationRequestData
            });
            StatusText = textProvider.Text;
            StatusTextStyle = textProvider.Style;
        }

        /// <summary>
        /// Follows the same steps as UpdateStatusText, using the constants' information style for
        /// the not-connected case.
        /// </summary>
        public override void UpdateInformationsText()
        {
            if (!Vm.IsLoggedIn || Vm.User == null)
            {
                InformationsText = AppResources.HomeCompensationNotConnectedInformationLabel;
                InformationsTextStyle = ConstantsConfig.InformationsTextStyle;
                return;
            }

            var textProvider = Vm.MenuItemStatus.InformationTextProvider;
            textProvider.Update(new CompensationItemDataSources
            {
                CompensationData = Vm.CompensationData,
                AllocationRequestData = Vm.AllocationRequestData
            });
            InformationsText = textProvider.Text;
            InformationsTextStyle = textProvider.Style;
        }

        public override string Icon
        {
            get
            {
                // Users who are not connected get a fixed icon; otherwise the status grid chooses
                // it.
                if (!Vm.IsLoggedIn || Vm.User == null)
                {
                    return ConstantsConfig.CompensationNotConnectedIcon;
                }
                return Vm.MenuItemStatus.StatusIcon;
            }
        }
        public override string AccessibilityName
        {
            get
            {
                // Uses the current StatusText, so it reflects the last UpdateStatusText call; run
                // the updaters before reading this.
                var elements = new List<string>
                {
                    Title,
                    StatusText
                };
                
                if (!Vm.IsLoggedIn || Vm.User == null)
                {
                    elements.Add(AppResources.HomeCompensationNotConnectedInformationLabel);
                }
                else if (Vm.MenuItemStatus.InformationsAccessibility != null)
                {
                    elements.Add(Vm.MenuItemStatus.InformationsAccessibility(Vm.CompensationData,Vm.AllocationRequestData));
                }
                // The complementary text is always appended last.
                elements.Add(InformationsComplementaryText);
                return elements.Join();
            }
        }
        /// <summary>
        /// Icon size always follows the grid status, even when the not-connected icon is shown.
        /// </summary>
        public override double IconWidthRequest => Vm.MenuItemStatus.StatusIconWidth;

        public override double IconHeightRequest => Vm.MenuItemStatus.StatusIconHeight;

        /// <summary>
        /// The disabled state reuses the status icon.
        /// </summary>
        public override string DisabledIcon => Vm.MenuItemStatus.StatusIcon;

        /// <summary>
        /// No notification badge: a null icon with zero width and height.
        /// </summary>
        public override string NotifIcon => null;

        public override double NotifIconWidthRequest => 0;

        public override double NotifIconHeightRequest => 0;
    }
}
