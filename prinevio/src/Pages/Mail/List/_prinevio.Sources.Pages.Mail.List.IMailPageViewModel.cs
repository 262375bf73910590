/*
 * Defines the two display states of the mail list page, empty or showing mails, and the contract
 * of its view model. That view model is disposable and raises property change notifications. It
 * exposes a loading view context, the current state, the filter command, icon and description, and
 * an observable list of mail items that Init and LoadNextPage are declared to drive.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Mail.List.ListItems;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.Mail.List
{
    public enum MailPageState
    {
        Empty,
        MailList
    }

    public interface IMailPageViewModel : IPePageViewModel, INotifyPropertyChanged, IDisposable
    {
        ILoadingViewViewModel LoadingContext { get; }
        MailPageState PageState { get; }
        string EmptyMailListTitle { get; }
        ICommand OpenFilterCommand { get; }
        string FilterIconSource { get; }
        string AccessibleFilterDescription { get; }
        ObservableCollection<IMailItemViewModel> MailList { get; }
        void Init();
        void LoadNextPage();
    }
}
