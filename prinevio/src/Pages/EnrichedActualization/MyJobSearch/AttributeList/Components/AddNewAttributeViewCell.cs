/*
 * Builds a single label inside a padded ContentView as the cell content. Each time the binding
 * context changes to an AddNewAttributeCellViewModel, the label text, accessibility name, click
 * command and last-item flag are filled from it. The base cell is built with true.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components
{
    /// <summary>
    /// Trailing cell of the attribute list: its text invites the user to add one more answer, and
    /// a tap runs the add command.
    /// </summary>
    public class AddNewAttributeViewCell : AttributeViewCell
    {
        readonly Label _textLabel;

        public AddNewAttributeViewCell() : base(true)
        {
            _textLabel = new Label
            {
                Style = StylesConstants.DAC_ATTRIBUTE_ADD_TEXT,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            CellContent = new ContentView { Padding = 10, Content = _textLabel };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A context of any other type leaves the previous text and command in place, and this
            // matters because the list reuses its cells.
            if (BindingContext is AddNewAttributeCellViewModel viewModel)
            {
                _textLabel.Text = viewModel.CellText;
                AccessibilityName = viewModel.CellText.FormatAccessible();
                ClickedCommand = viewModel.AddNewItemCommand;
                IsLastItem = viewModel.IsLastItem;
            }
        }
    }
}
