/*
 * Shows one special-situation entry by copying values from the bound view model onto named child
 * views each time the binding context changes. The view model raises no change notifications, so
 * later edits to its properties reach the view only when a binding context is set again.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem
{
    public partial class SpecialSituationItemView : global::Xamarin.Forms.ContentView
    {
        public SpecialSituationItemView()
        {
            InitializeComponent();
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A context that is null or of another type leaves the view's visibility and content
            // unchanged.
            if (BindingContext is ISpecialSituationItemViewModel viewModel)
            {
                IsVisible = viewModel.IsVisible;
                if (viewModel.IsVisible)
                {
                    // PreloadedInformation is read without a null check, so it must be set
                    // whenever IsVisible is true.
                    HeadbandPreloadedView.IsVisible = viewModel.PreloadedInformation.IsPreloaded;
                    HeadbandPreloadedView.PreloadedText = viewModel.HeadbandPreloadedViewText;
                    HeadbandPreloadedView.IsContested = viewModel.PreloadedInformation.IsContested;
                    DetailsLabel.Text = viewModel.DetailsText;
                    // Null, empty or whitespace text hides the label instead of leaving a blank
                    // line.
                    DetailsLabel.IsVisible = !string.IsNullOrWhiteSpace(viewModel.DetailsText);
                    DateLabel.Text = viewModel.DatesText;
                    DatesContainer.IsVisible = !string.IsNullOrWhiteSpace(viewModel.DatesText);
                    // string.Join turns null parts into empty strings, so missing details give a
                    // name such as "Headband, , Dates, Edit".
                    SelectableContentView.AccessibilityName = string.Join(", ",
                            viewModel.HeadbandPreloadedViewText,
                            viewModel.DetailsText,
                            viewModel.DatesText,
                            AppResources.EnrichedActualizationEditAccessibilityName)
                        .FindAndMakeDateAccessible();
                    SelectableContentView.ClickedCommand = viewModel.ClickedCommand;
                    SelectableContentView.ClickedCommandParameter = viewModel.ClickedCommandParameter;
                }
            }
        }
    }

    /// <summary>
    /// Plain property bag filled by the caller.
    /// </summary>
    public class SpecialSituationItemViewModel : ISpecialSituationItemViewModel
    {
        public IPreloadedInformation PreloadedInformation { get; set; }
        public string HeadbandPreloadedViewText { get; set; }
        public string DetailsText { get; set; }
        public string DatesText { get; set; }
        public ICommand ClickedCommand { get; set; }
        public object ClickedCommandParameter { get; set; }
        public bool IsVisible { get; set; }
    }
}
