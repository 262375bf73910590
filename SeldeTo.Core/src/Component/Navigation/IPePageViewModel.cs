/*
 * Declares the page view model contract: a back-navigation command plus callbacks for when the
 * page appears and disappears.
 */
namespace SeldeTo.Core.Component.Navigation
{
    using SeldeTo.Core.Commands;

    public interface IPePageViewModel
    {
        #region properties

        System.Windows.Input.ICommand GoBackCommand { get; }

        #endregion

        #region Methods

        void OnAppearing();
        void OnDisappearing();
        #endregion

    }
}
