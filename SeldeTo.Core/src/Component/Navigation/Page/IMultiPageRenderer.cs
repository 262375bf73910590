/*
 * Contract for a renderer that navigates to, goes back from and removes Xamarin.Forms pages.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page
{
    public interface IMultiPageRenderer
    {
        System.Threading.Tasks.Task NavigateTo(Xamarin.Forms.Page newpage);
        System.Threading.Tasks.Task GoBack();
        void RemovePage(Xamarin.Forms.Page page);
    }
}
