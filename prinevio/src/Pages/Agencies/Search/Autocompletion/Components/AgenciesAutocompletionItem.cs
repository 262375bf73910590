/*
 * A list row that shows one place suggestion, with its label rebuilt from the location's name and
 * postcode each time Item changes, highlighted against the search text held by the shared
 * autocompletion view model.
 */
using SeldeTo.Core.Component.Autocompletion.Utils;
using SeldeTo.Core.Geodata.Extensions;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Services.Database.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agencies.Search.Autocompletion.Components
{
    public partial class AgenciesAutocompletionItem : StackLayout
	{
        public AgenciesAutocompletionItem ()
		{
            InitializeComponent();
        }

        /// <summary>
        /// A single static formatter serves every row; it normalizes text for place search before
        /// matching, so matched parts get the medium font and the rest the light font.
        /// </summary>
        private static IAutompletionFormatter _formatter = new AutocompletionFormatter((txt) => txt.NormalizeForPlaceSearch())
        {
            PrimaryTextColor = UIConstants.AGENCIES_AUTOCOMPLETION_PRIMARY_LABEL_TEXT_COLOR,
            SecondaryTextColor = UIConstants.AGENCIES_AUTOCOMPLETION_SECONDARY_LABEL_TEXT_COLOR,
            FontSize = 14, NoMatchFont = UIConstants.FONT_FAMILY_LIGHT, MatchFont = UIConstants.FONT_FAMILY_MEDIUM, WithBold = false
        };

        /// <summary>
        /// The callback reads AgenciesPlace only when Item changes, so later edits to the search
        /// text leave the row's highlighting unchanged until Item is set again.
        /// </summary>
        public static BindableProperty ItemProperty = 
            BindableProperty.Create("Item", typeof(Location), typeof(AgenciesAutocompletionItem), null, BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) => 
            {
                // A null item clears the label, so the row keeps no earlier suggestion.
                if (newValue != null)
                {
                    ((AgenciesAutocompletionItem)bindable).ItemLabel.FormattedText = _formatter.Format(((Location)newValue).Name, ((Location)newValue).Postcode, App.Locator.AgenciesAutocompletion.AgenciesPlace);
                }
                else
                {
                    ((AgenciesAutocompletionItem)bindable).ItemLabel.FormattedText = "";
                }
            });

        public Location Item
        {
            get { return (Location)GetValue(ItemProperty); }
            set { SetValue(ItemProperty, value); }
        }
    }
}
