/*
 * Shows one place row by copying values from a PlaceViewModel binding context into named child
 * views. The separator is hidden on the last row, and a click runs the shared select command with
 * the row's Place.
 */
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agency.SearchPlace.Components
{
    public partial class PlaceView : NormeZo.UIComponents.Views.ContentViews.ClickableContentView
    {
        public PlaceView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other context leaves the previous values in place.
            if (BindingContext is PlaceViewModel viewModel)
            {
                CodeView.Text = viewModel.Code;
                LabelView.Text = viewModel.Label;
                Separator.IsVisible = !viewModel.IsLastItem;
                ClickedCommand = viewModel.SelectCommand;
                ClickedCommandParameter = viewModel.Place;
            }
        }
    }
}
