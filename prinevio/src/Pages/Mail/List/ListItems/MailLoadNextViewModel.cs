/*
 * List row that triggers loading of the next mail page and reports its state to accessibility
 * tools. The command runs the injected callback only when no load is in progress. IsLoading is
 * switched on before the callback runs, and something outside must set it back to false once the
 * page arrives.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Mail.List.ListItems
{
    public class MailLoadNextViewModel : ViewModelBase, IMailItemViewModel
    {
        public ICommand ReloadNextPageCommand { get; }
        private Action _reloadNextPageAction;
        
        public MailLoadNextViewModel(Action reloadNextPageAction)
        {
            _reloadNextPageAction = reloadNextPageAction;
            ReloadNextPageCommand = new ExclusiveCommand(ReloadNextPage);
        }

        /// <summary>
        /// Both accessibility values are computed from _isLoading on each read, so the IsLoading
        /// setter raises change notifications for them as well.
        /// </summary>
        public string AccessibleDescription => GetAccessibleDescription();
        public AccessibleTrait AccessibleTraits => GetAccessibleTraits();

        /// <summary>
        /// Starts as true, so the command does nothing until a caller first sets IsLoading to
        /// false.
        /// </summary>
        private bool _isLoading = true;

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged("AccessibleDescription");
                    RaisePropertyChanged("AccessibleTraits");
                }
            }
        }

        private void ReloadNextPage()
        {
            // Setting the flag before invoking the callback stops repeated taps from starting
            // overlapping page loads.
            if (!IsLoading)
            {
                IsLoading = true;
                _reloadNextPageAction?.Invoke();
            }
        }

        private string GetAccessibleDescription()
        {
            return _isLoading ? $"Chargement des courriers suivants" : Res.AppResources.MailListMoreResultsLabel;
        }

        private AccessibleTrait GetAccessibleTraits()
        {
            // While loading, the row is not announced as a button because tapping it has no
            // effect.
            return _isLoading ? AccessibleTrait.None : AccessibleTrait.Button;
        }
    }
}
