/*
 * Backs a picker page: it keeps a list of items, builds the shown list data from them through
 * PickerListViewData.Build, and reports a selection or a back navigation through optional
 * delegates. Initialize builds the list and stores the filter strategy, so FilterDataSource does
 * nothing until Initialize has been given a strategy. Both methods rebuild the same
 * PickerListViewData. A tap runs PickerItemSelectedCommand, which writes SelectedItem; the setter
 * accepts only values found in the item source and then calls OnSelectDelegate. The go-back
 * command is built on first access and closes either a modal or a pushed page, calling
 * OnGoBackDelegate before navigating.
 */
using System;
using System.Collections;
using NormeZo.Commons.Log;
using GalaSoft.MvvmLight.Command;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Picker.ListView;
using SeldeTo.Core.Component.Picker.ListView.Index;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.View;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
using SeldeTo.Core.Utils;
using SeldeTo.Core.XamarinForms.Extensions;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Component;
namespace SeldeTo.Core.Component.Picker
{
    public class PePickerPageViewModel : PePageViewModel, IPePickerPageViewModel
    {
        #region Members

        /// <summary>
        /// The full item list. SelectedItem accepts only values this list contains, and each filter
        /// pass starts again from it rather than from an earlier filtered result.
        /// </summary>
        readonly IList _itemSource;
        /// <summary>
        /// Null when the first constructor is used; it is passed on unchanged to Build and to the
        /// filter strategy.
        /// </summary>
        readonly Func<object, string> _stringConverterDelegate;
        readonly PickerDataDisplayStyle _dataDisplayStyle;
        readonly IPickerDataIndexer _dataIndexer;

        object _selectedItem;

        IAutocompleteStrategy _filterStrategy;

        ExclusiveRelayCommand _goBackCommand;
        ExclusiveRelayCommand<IPickerViewDataItem> _pickerItemSelectedCommand;

        #endregion

        #region Constructor


        /// <summary>
        /// Overload without a string converter; it chains to the main constructor with a null
        /// delegate.
        /// </summary>
        public PePickerPageViewModel(IPeNavigationService navigationService, bool isModal, IList itemSource, PickerDataDisplayStyle dataDisplayStyle,
                                     IPickerDataIndexer dataIndexer, string title, object selectedItem = null)
            : this(navigationService, isModal, itemSource, dataDisplayStyle, null, dataIndexer, title, selectedItem)
        {
        }

        /// <summary>
        /// Set once per instance; both commands of this view model are created with this same
        /// domain value.
        /// </summary>
        readonly String _commandsDomain = ExclusiveRelayCommandBase<RelayCommand>.GetNewDomain;

        public PePickerPageViewModel(IPeNavigationService navigationService, bool isModal, IList itemSource, PickerDataDisplayStyle dataDisplayStyle,
                                     Func<object, string> stringConverterDelegate, IPickerDataIndexer dataIndexer, string title, object selectedItem = null)
            : base(navigationService)
        {
            Title = title;
            IsModal = isModal;
            _itemSource = itemSource;
            _stringConverterDelegate = stringConverterDelegate;
            _dataDisplayStyle = dataDisplayStyle;
            _dataIndexer = dataIndexer;
            // Stored without checking that itemSource contains it, unlike the SelectedItem setter,
            // so an initial value outside the list is kept and passed to Build.
            _selectedItem = selectedItem;

            // Create the PickerListViewData 
            PickerListViewData = new PickerListViewData();
        }

        /// <summary>
        /// Go back command.
        /// </summary>
        public override ExclusiveRelayCommand GoBackCommand
        {
            get
            {
                // The command is created once and cached, so the choice between modal and stack
                // navigation is made on first access and then kept.
                if (_goBackCommand == null)
                {
                    if (IsModal)
                    {
                        _goBackCommand = new ExclusiveRelayCommand(async () =>
                        {
                            // Callback
                            OnGoBack();
                            // Close modal
                            await NavigationService.GoBackModal();
                        },
                        null,
                        _commandsDomain);
                    }
                    else
                    {
                        // Unlike the modal variant, whose can-execute is null, this one can run
                        // only while the navigation service is not on its home page.
                        _goBackCommand = new ExclusiveRelayCommand(async () =>
                        {
                            // Callback
                            OnGoBack();
                            // Navigate back
                            await NavigationService.GoBack();
                        },
                        () => !NavigationService.IsHomePage,
                        _commandsDomain);
                    }
                }

                return _goBackCommand;
            }
        }

        #endregion

        #region IPePickerPageViewModel Implementation

        /// <summary>
        /// Picker item selected command.
        /// </summary>
        public ExclusiveRelayCommand<IPickerViewDataItem> PickerItemSelectedCommand
        {
            get
            {
                if (_pickerItemSelectedCommand == null)
                {
                    _pickerItemSelectedCommand = new ExclusiveRelayCommand<IPickerViewDataItem>((item) =>
                        {
                            // Goes through the SelectedItem setter, so a model missing from the
                            // item source is ignored and no callback fires.
                            SelectedItem = item.Model;
                        }, null, _commandsDomain);
                }

                return _pickerItemSelectedCommand;
            }
        }

        /// <summary>
        /// Picker Delegate used when user selects item in picker.
        /// </summary>
        public PePickerPageOnSelectHandler OnSelectDelegate { get; set; }

        /// <summary>
        /// Picker go back delegate occurs when user tap goBack().
        /// </summary>
        public PePickerPageOnGoBackHandler OnGoBackDelegate { get; set; }

        /// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>The title.</value>
        public string Title { get; private set; }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        public string SearchText { get; set; }

        /// <summary>
        /// Gets if the Picker Page is modal.
        /// </summary>
        public bool IsModal { get; private set; }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public object SelectedItem
        {
            get
            { 
               return _selectedItem; 
            }

            set
            {
                // Uses the list's own equality. A value not in the list, including null unless the
                // list holds null, leaves the selection unchanged and calls nothing. Selecting the
                // current item again still calls OnSelect.
                if (_itemSource.Contains(value))
                {
                    _selectedItem = value;

                    // Callback
                    OnSelect(_selectedItem);
                }
            }
        }

        /// <summary>
        /// Gets the picker list view data.
        /// </summary>
        public IPickerListViewData PickerListViewData { get; private set; }

        /// <summary>
        /// Initialize variables.
        /// </summary>
        /// <param name="strategy">The search filter strategy</param>
        public void Initialize(IAutocompleteStrategy strategy = null)
        {
            // Init list with the configured display style.
            PickerListViewData.Build(_itemSource, _stringConverterDelegate, _dataDisplayStyle, _dataIndexer, SelectedItem);

            // Stored after the first build. Passing null, the default, makes FilterDataSource a
            // no-op.
            _filterStrategy = strategy;
        }

        /// <summary>
        /// Apply the search filter.
        /// </summary>
        public void FilterDataSource()
        {
            // Without a strategy, changes to SearchText leave the list as Initialize built it.
            if (_filterStrategy != null)
            {
                // Filter collection view source.
                PickerDataDisplayStyle displayStyle = (String.IsNullOrEmpty(SearchText) ? _dataDisplayStyle : PickerDataDisplayStyle.None);
                // Any non-empty SearchText switches the display style to None; for example "ab"
                // gives None, while "" or null keeps the configured style. The strategy filters
                // the full item source each time, and the current selection is passed so Build can
                // receive it.
                PickerListViewData.Build(_filterStrategy.Execute(SearchText, _itemSource, _stringConverterDelegate),
                                         _stringConverterDelegate, 
                                         displayStyle, 
                                         _dataIndexer,
                                         _selectedItem);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// On Go back.
        /// </summary>
        private void OnGoBack()
        {
            // Both delegates are optional. With none assigned, going back only navigates, and
            // selecting only updates SelectedItem.
            if (OnGoBackDelegate != null)
            {
                OnGoBackDelegate(this);
            }
        }

        /// <summary>
        /// On select.
        /// </summary>
        /// <param name="item">Item.</param>
        private void OnSelect(object item)
        {
            if (OnSelectDelegate != null)
            {
                OnSelectDelegate(this, item);
            }
        }

        #endregion
    }
}
