namespace SeldeTo.Core.Component.Picker
{
    using System;
    using System.ComponentModel;
    using SeldeTo.Core.Commands;
    using SeldeTo.Core.Component.Navigation;
    using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
    using SeldeTo.Core.Component.Picker.ListView;
    using SeldeTo.Core.Component.Picker.Styles;

    /// <summary>
    /// INotifyPropertyChanged lets bindings follow changes to SearchText, Title and
    /// PickerListViewData.
    /// </summary>
    public interface IPePickerPageViewModel : IPePageViewModel, INotifyPropertyChanged
    {
        #region properties
        /// <summary>
        /// Commande executée lorsque l'utilisateur choisi un élément dans la page
        /// </summary>
        ExclusiveRelayCommand<IPickerViewDataItem> PickerItemSelectedCommand { get; }
        /// <summary>
        /// String indiquant le titre de la page
        /// </summary>
        String Title { get; }
        /// <summary>
        /// Texte entré dans la bare de recherche
        /// </summary>
        String SearchText { get; set; }
        /// <summary>
        /// List view associée à la page
        /// </summary>
        IPickerListViewData PickerListViewData { get; }

        Boolean IsModal { get; }

        #endregion

        #region methods

        /// <summary>
        /// The strategy is optional, and null is the default.
        /// </summary>
        void Initialize(IAutocompleteStrategy strategy = null);

        /// <summary>
        /// Exposed separately from the SearchText setter, so filtering can be triggered explicitly.
        /// </summary>
        void FilterDataSource();    
        #endregion
    }
}
