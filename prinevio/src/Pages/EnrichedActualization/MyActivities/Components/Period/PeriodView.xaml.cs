/*
 * Fills one period row from its binding context. When the context is a PeriodViewModel, its title,
 * details, dates, accessibility name and icon flags are copied onto the named child controls, and
 * the vertical padding grows for the first or last item. Any other context clears the texts and
 * removes the row from the accessibility tree. Each label, and the date container, is then shown
 * only when its text is not blank.
 */
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using TextAlignment = Xamarin.Forms.TextAlignment;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period
{
    /// <summary>
    ///     Componant gérant l'affichage les actualités des périodes.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantJumpStatement")]
    public partial class PeriodView
    {
        #region Constructeurs

        /// <summary>
        ///		Constructeur par défaut.
        /// </summary>
        public PeriodView()
        {
            // Builds the named child controls declared in the XAML, which OnBindingContextChanged
            // then fills.
            InitializeComponent();
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode appelée à la modification du context de bindage.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Resets the padding on every context change, so a reused view does not keep an
            // earlier first or last item's extra space: 10 left and right, 5 top and bottom.
            Padding = new Thickness(10, 5);

            if (BindingContext is PeriodViewModel viewModel)
            {
                SelectableContentView.IsInAccessibleTree = true;
                SelectableContentView.AccessibilityName = viewModel.Accessibility;
                TitleLabel.Text = viewModel.Title;
                DetailsLabel.Text = viewModel.Details;
                DateLabel.Text = viewModel.Dates;
                NotificationImage.IsVisible = viewModel.HasToBeCompleted;
                EditImage.IsVisible = viewModel.HasAction;

                // Thickness is a struct, so the padding is copied, adjusted, then assigned back as
                // a whole; a first item that is also the last ends with 20 top and bottom.
                var padding = Padding;
                if (viewModel.IsFirstItem)
                {
                    padding.Top = 20;
                }
                if (viewModel.IsLastItem)
                {
                    padding.Bottom = 20;
                }
                Padding = padding;
            }
            else
            {
                // Without a PeriodViewModel, the row is taken out of the accessibility tree and
                // its texts are emptied.
                SelectableContentView.IsInAccessibleTree = false;
                SelectableContentView.AccessibilityName = string.Empty;
                TitleLabel.Text = string.Empty;
                DetailsLabel.Text = string.Empty;
                DateLabel.Text = string.Empty;
            }
            // Runs after both branches, so emptied texts hide their labels and the date container.
            TitleLabel.IsVisible = !string.IsNullOrWhiteSpace(TitleLabel.Text);
            DetailsLabel.IsVisible = !string.IsNullOrWhiteSpace(DetailsLabel.Text);
            DatesContainer.IsVisible = !string.IsNullOrWhiteSpace(DateLabel.Text);
        }

        /// <summary>
        /// Image de notification de l'action à effectuer.
        /// </summary>
        public Image NotificationImageExt => NotificationImage;

        #endregion
    }
}
