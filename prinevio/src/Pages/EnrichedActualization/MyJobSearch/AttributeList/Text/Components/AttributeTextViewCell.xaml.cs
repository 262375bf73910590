/*
 * Fills a text attribute cell's controls from a text cell view model once it becomes the binding
 * context, so that the label, icon, accessible name and selection all come from that view model.
 */
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttributeTextViewCell : AttributeViewCell
    {
        public AttributeTextViewCell() : base(true)
        {
            InitializeComponent();
            // Caps the label at two lines of text.
            TextLabel.Label.MaxLines = 2;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context leaves the controls as they were.
            if (BindingContext is AttributeTextCellViewModel attributeCellViewModel)
            {
                TextLabel.Label.Text = attributeCellViewModel.Label;
                IconCheckOrPreloaded.Source = TagIcon(attributeCellViewModel.Answer);
                // The prefix is derived from the same Answer that picks the icon, so spoken and
                // visual state stay aligned.
                AccessibilityName = AccessibilityPrefix(attributeCellViewModel.Answer) + attributeCellViewModel.AccessibilityName;

                ClickedCommand = attributeCellViewModel.SelectCommand;
                // Selecting the cell passes its Answer to the command.
                ClickedCommandParameter = attributeCellViewModel.Answer;
                IsLastItem = attributeCellViewModel.IsLastItem;
            }
        }
    }
}
