using Xamarin.Forms;
using SeldeTo.Core.Component.Autocompletion;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.CrossDevice;
namespace SeldeTo.Core.Component.Picker.Styles
{
    /// <summary>
    /// A configuration to describe custom styles that
    /// will be applied to a PePickerPage
    /// </summary>
    public class PePickerPageStyleConfig
    {
        /// <summary>
        /// Every style argument is optional; null gets a new empty style for the matching control
        /// type, so the properties are never null and subclasses can add setters to them.
        /// </summary>
        public PePickerPageStyleConfig(
            Style navigationBarStyle            = null,
            Style listViewStyle                 = null,
            PickerSectionViewStyle pickerSectionViewStyle = null,
            PickerCellViewStyle pickerCellViewStyle     = null,
            Style searchBarStyle                = null)
        {
            // Initializing with default values.
            NavigationBarStyle = navigationBarStyle ?? new Style(typeof(NavigationBar));
            // Not a constructor argument; set the property after construction to change it.
            PageBackgroundColor = Color.White;
            ListViewStyle = listViewStyle ?? new Style(typeof(ZaltevanListView));
            PickerSectionViewStyle = pickerSectionViewStyle ?? new PickerSectionViewStyle();
            PickerCellViewStyle = pickerCellViewStyle ?? new PickerCellViewStyle();
            SearchBarStyle = searchBarStyle ?? new Style(typeof(AutocompletionSearchBar));
        }

        /// <summary>
        /// A style that will be used to alter the display of the top navigation bar.
        /// </summary>
        /// <value>The navigation bar style.</value>
        public Style NavigationBarStyle { get; private set; }

        /// <summary>
        /// A color that will be used to alter the background color of the
        /// root PePickerPage.
        /// </summary>
        /// <value>The page background color.</value>
        public Color PageBackgroundColor { get; set; }

        /// <summary>
        /// A style that will be used to alter the display of the list views inside the picker.
        /// </summary>
        /// <value>The list view style.</value>
        public Style ListViewStyle { get; private set; }

        /// <summary>
        /// Represents the style of a picker section entry
        /// </summary>
        /// <value>The picker section view style.</value>
        public PickerSectionViewStyle PickerSectionViewStyle { get; private set; }

        /// <summary>
        /// Represents the style of a picker cell entry
        /// </summary>
        /// <value>The picker cell view style.</value>
        public PickerCellViewStyle PickerCellViewStyle { get; private set; }

        /// <summary>
        /// Represents the style of the search bar style.
        /// </summary>
        /// <value>The search bar style.</value>
        public Style SearchBarStyle { get; private set; }
    }

    /// <summary>
    /// The default style for a default picker is constructed
    /// with this default style configuration
    /// </summary>
    public class DefaultPePickerPageStyleConfig : PePickerPageStyleConfig
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SeldeTo.Core.Component.Picker.Styles.DefaultPePickerPageStyleConfig"/> class.
		/// REMARKS: DO NOT set default value here, instead use constructor, if not, custom styling will be lost!
        /// </summary>
        public DefaultPePickerPageStyleConfig() : base(null, null, null, null)
        {
			// One pixel size
			var onePixel = 1.0 / CrossDeviceService.DisplayInfo?.Density ?? 1.0;

			// Define navigation bar style
            NavigationBarStyle.Setters.Add(NavigationBar.TitleColorProperty, Color.Blue);

			// Define picker section style
            PickerSectionViewStyle.BackgroundColor = Color.Gray;
            // Section header height in device-independent units.
            PickerSectionViewStyle.Height = 40;
            // -1 is passed as the max width, the same value the cell style uses below.
            PickerSectionViewStyle.ContainerMaxWidth = -1;
            PickerSectionViewStyle.ContainerColor = Color.Gray;
            PickerSectionViewStyle.LabelTextColor = Color.Black;
            // 15 units on the left and right, none on top and bottom.
            PickerSectionViewStyle.LabelPadding = new Thickness(15, 0, 15, 0);
            PickerSectionViewStyle.LabelFont = Xamarin.Forms.Font.SystemFontOfSize(14);

			// Define picker cell style
            PickerCellViewStyle.BackgroundColor = Color.White;
            PickerCellViewStyle.ContainerMaxWidth = -1;
            PickerCellViewStyle.ContainerNormalColor = Color.White;
            // Selected rows get a green container while label text stays black in every state, so
            // only the background marks the selection.
            PickerCellViewStyle.ContainerSelectedColor = Color.Green;
            PickerCellViewStyle.ContainerPressedColor = Color.Gray;
            PickerCellViewStyle.LabelTextNormalColor = Color.Black;
            PickerCellViewStyle.LabelTextSelectedColor = Color.Black;
            PickerCellViewStyle.LabelTextPressedColor = Color.Black;
            PickerCellViewStyle.LabelPadding = new Thickness(15, 0, 15, 0);
            PickerCellViewStyle.LabelFont = Xamarin.Forms.Font.SystemFontOfSize(14);
            PickerCellViewStyle.SeparatorColor = Color.Black;
            // onePixel is 1 divided by the screen density, e.g. 1/2 = 0.5 units on a density-2
            // screen, so the separator is one physical pixel; with no display info it is 1.0.
            PickerCellViewStyle.SeparatorHeight = onePixel;
        }
    }
}
