/*
 * Common contract for a home menu item view model that raises property change notifications. It
 * exposes enablement, loading, open and available flags for both the primary and the secondary
 * service. It also exposes commands for the main action, the secondary action, and the disabled,
 * unavailable and feature-disabled cases.
 */
using System.ComponentModel;
using System.Windows.Input;

namespace prinevio.Sources.Pages.Home.MenuItems
{
    public interface IHomeMenuItemViewModel : INotifyPropertyChanged
    {
        bool IsPrimaryFeatureEnabled { get; }
        bool IsSecondaryFeatureEnabled { get; }

        bool IsLoading { get; }

        bool IsServiceOpen { get; }
        bool IsServiceAvailable { get; }

        bool IsSecondaryServiceOpen { get; }
        bool IsSecondaryServiceAvailable { get; }
        bool IsSecondaryServiceLoading { get; }

        ICommand Command { get; }
        ICommand SecondaryActionCommand { get; }

        ICommand ServiceDisabledCommand { get; }
        ICommand ServiceUnavailableCommand { get; }
        ICommand FeatureDisabledCommand { get; }
    }
}
