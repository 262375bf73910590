using Xamarin.Forms;

namespace SeldeTo.Core.Component.Picker.Styles
{
    /// <summary>
    /// Configurations globales pour les pages de type PePickerPage.
    /// </summary>
    public interface IPePickerPageStyleConfig
    {
        /// <summary>
        /// Barre de navigation.
        /// </summary>
        Xamarin.Forms.Style NavigationBarStyle { get; set; }

        /// <summary>
        /// PeList.
        /// </summary>
        Xamarin.Forms.Style ListViewStyle { get; set; }

        /// <summary>
        /// Section de liste de voeux.
        /// </summary>
        SeldeTo.Core.Component.Picker.Styles.PickerSectionViewStyle PickerSectionViewStyle { get; set; }

        /// <summary>
        /// Cell view wish.
        /// </summary>
        SeldeTo.Core.Component.Picker.Styles.PickerCellViewStyle PickerCellViewStyle { get; set; }

        /// <summary>
        /// Barre de recherche.
        /// </summary>
        Xamarin.Forms.Style SearchBarStyle { get; set; }

        /// <summary>
        /// Couleur de fond de la page.
        /// </summary>
        Color PageBackgroundColor { get; set; }
    }
}
