/*
 * Renders one selectable job-search detail item as a card, filling it from an IDetailCellViewModel
 * whenever the binding context changes. The card's click runs the model's SelectCommand with the
 * model itself as parameter. Selection is mirrored into the bindable IsSelected property, whose
 * change callback restyles the title, check icon, action arrow and card shadow.
 */
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Constants.StylesConstants;
using static prinevio.Sources.Pages.Constants.UIConstants;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailViewCell : ViewCell
    {
        #region Ctor

        public DetailViewCell()
        {
            InitializeComponent();
        }

        #endregion

        #region properties

        /// <summary>
        /// Two-way, default false; every value change routes to UpdateIsSelected with the new
        /// value, so the property already holds that value when the styling runs.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(DetailViewCell), false, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((DetailViewCell)bindable).UpdateIsSelected((bool)newValue));

        public bool IsSelected
        {
            get
            {
                return (bool)GetValue(IsSelectedProperty);
            }
            set
            {
                SetValue(IsSelectedProperty, value);
            }
        }

        #endregion

        #region override & events

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other context type returns here and leaves the previously shown content
            // untouched.
            if (!(BindingContext is IDetailCellViewModel viewModel))
            {
                return;
            }

            UpdateTitleLabel(viewModel);
            UpdateCompletedItems(viewModel);
            UpdatePreloadedText(viewModel);

            CardView.ClickedCommand = viewModel.SelectCommand;
            CardView.ClickedCommandParameter = viewModel;
            CardView.AccessibilityName = viewModel.AccessibilityName;
            // Assigning an equal value raises no propertyChanged callback, so a recycled cell
            // whose flag already matches is restyled directly; otherwise the assignment triggers
            // UpdateIsSelected itself.
            if (IsSelected == viewModel.IsSelected)
            {
                UpdateIsSelected(viewModel.IsSelected);
            }
            else
            {
                IsSelected = viewModel.IsSelected;
            }
        }

        private void UpdateTitleLabel(IDetailCellViewModel viewModel)
        {
            TitleLabel.Text = viewModel.Referential.Title;
        }

        internal void UpdateIsSelected(bool isSelected)
        {
            TitleLabel.TextColor = isSelected ? CONTENT_BOLD_TEXT_TEXT_COLOR : CONTENT_SIMPLE_TEXT_TEXT_COLOR;
            // Reads the binding context's own IsSelected flag, not the isSelected argument, to
            // pick the arrow colour.
            UpdateActionIcon(BindingContext as IDetailCellViewModel);

            IconImage.Source = isSelected ? "dac_my_job_search_check_on" : "dac_my_job_search_check_off";

            CardView.Style = IsSelected ? DAC_ACTION_SHADOW_SELECTED : DAC_ACTION_SHADOW_NOT_SELECTED;

            if (DeviceProxy.RuntimePlatform == Device.Android)
            {
                // Only Android gets the deeper offset of 3 when selected and 1 otherwise.
                CardView.ShadowYOffset = IsSelected ? 3 : 1;
            }
        }

        private void UpdatePreloadedText(IDetailCellViewModel viewModel)
        {
            if (viewModel.IsPreloaded)
            {
                // Writes the status text back into the view model; contested wins over plain
                // preloaded, and non-preloaded items get an empty string.
                viewModel.PreloadedText = viewModel.IsContested ? Res.AppResources.DacJobSearchContestedStatusLabel : Res.AppResources.DacJobSearchPreloadedStatusLabel;
            }
            else
            {
                viewModel.PreloadedText = string.Empty;
            }
        }

        private void UpdateActionIcon(IDetailCellViewModel viewModel)
        {
            // Preloaded items never show an action icon, whatever their details or attributes.
            if (viewModel.IsPreloaded)
            {
                ActionIconImage.IsVisible = false;
            }
            else
            {
                if (viewModel.HasDetails)
                {
                    // Details take priority over attributes; with neither, the style is left as it
                    // was and the icon is simply hidden below.
                    ActionIconImage.Style = viewModel.IsSelected ? DAC_ACTION_BLACK_ARROW_ITEM_IMAGE : DAC_ACTION_GREY_ARROW_ITEM_IMAGE;
                }
                else if (viewModel.HasAttributes)
                {
                    ActionIconImage.Style = DAC_ACTION_EDIT_ITEM_IMAGE;
                }
                ActionIconImage.IsVisible = viewModel.HasDetails || viewModel.HasAttributes;
            }
        }

        private void UpdateCompletedItems(IDetailCellViewModel viewModel)
        {
            CompletedItemsLabel.Text = viewModel.TextNbCompletedItems;
            // A null or empty count hides the label rather than showing a blank line.
            CompletedItemsLabel.IsVisible = !string.IsNullOrEmpty(viewModel.TextNbCompletedItems);
        }

        #endregion
    }
}
