/*
 * Contract for a loading view's state. CurrentLoadingState moves between LOADING, LOADED and
 * ERROR. On error, the title, detail and the three Can* flags sit beside the retry, continue and
 * report-an-issue commands. UpdateData is asynchronous, and INotifyPropertyChanged lets bindings
 * follow state changes.
 */
using prinevio.Sources.Services.Navigation;
using SeldeTo.Core.Component.Navigation;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Component.Loading
{
    public interface ILoadingViewViewModel : INotifyPropertyChanged
    {
        Task UpdateData();
        ExclusiveCommand RetryCommand { get; }
        ExclusiveCommand ContinueCommand { get; }
        ExclusiveCommand GoToReportAnIssueCommand { get; }
        string ErrorMessageTitle { get; set; }
        string ErrorMessageDetail { get; set; }
        bool CanRetryOnError { get; set; }
        bool CanContinueWhenError { get; set; }
        bool CanSendReportError { get; set; }
        bool IsLayoutFullscreen { get; }
        LoadingState CurrentLoadingState { get; set; }
    }
}
