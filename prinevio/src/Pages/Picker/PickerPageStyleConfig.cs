/*
 * Customizes the inherited picker page styles in its constructor. The modal navigation bar hides
 * the back button and shows a close icon on the right. Picker cells get fixed colors, padding,
 * font and a separator. On tablets, the list and cells also take the page background color, and
 * the list gets vertical padding.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Picker.Styles;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Picker {
  public class PickerPageStyleConfig : DefaultPePickerPageStyleConfig {
    public PickerPageStyleConfig()  {
      // BasedOn makes the modal navigation bar style supply the defaults; the setters below
      // override only the properties they name.
      NavigationBarStyle.BasedOn = StylesConstants.NAVIGATION_BAR_MODAL;
      NavigationBarStyle.Setters.Add(NavigationBar.TitleColorProperty, UIConstants.HEADER_TEXT_COLOR);
      NavigationBarStyle.Setters.Add(NavigationBar.BackButtonIsVisibleProperty, false);
      NavigationBarStyle.Setters.Add(NavigationBar.RightButtonNormalIconSourceProperty, "default_header_close.png");
      NavigationBarStyle.Setters.Add(NavigationBar.RightButtonIconHeightRequestProperty, 17d);
      NavigationBarStyle.Setters.Add(NavigationBar.RightButtonIconWidthRequestProperty, 17d);

      // Only tablets get the background color and the 15-unit top and bottom list padding; phones
      // keep the base values.
      if (Device.Idiom == TargetIdiom.Tablet) {
        ListViewStyle.Setters.Add(VisualElement.BackgroundColorProperty, UIConstants.BACKGROUND_COLOR);
        ListViewStyle.Setters.Add(ZaltevanNativeListView.PaddingProperty, new Thickness(0, 15, 0, 15));

        PickerCellViewStyle.BackgroundColor = UIConstants.BACKGROUND_COLOR;
      }

      // This width cap applies on every device idiom.
      PickerCellViewStyle.ContainerMaxWidth = UIConstants.MAX_WIDTH_TABLET;

      PickerCellViewStyle.ContainerNormalColor = UIConstants.BACKGROUND_COLOR;
      // Pressed and selected use the same color, so a selected row looks like one being touched.
      PickerCellViewStyle.ContainerPressedColor = UIConstants.ALICE_BLUE_COLOR;
      PickerCellViewStyle.ContainerSelectedColor = UIConstants.ALICE_BLUE_COLOR;

      PickerCellViewStyle.LabelPadding = new Thickness(15);
      PickerCellViewStyle.LabelFont = Font.OfSize(UIConstants.FONT_FAMILY_LIGHT, 14);
      // All three label states share one color, so the text never changes on press or selection.
      PickerCellViewStyle.LabelTextNormalColor = Color.FromHex("#2B2B2B");
      PickerCellViewStyle.LabelTextPressedColor = Color.FromHex("#2B2B2B");
      PickerCellViewStyle.LabelTextSelectedColor = Color.FromHex("#2B2B2B");

      PickerCellViewStyle.SeparatorColor = UIConstants.SEPARATOR_COLOR;
    }
  }
}
