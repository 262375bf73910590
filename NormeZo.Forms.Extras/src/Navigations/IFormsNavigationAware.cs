/*
 * Gives an implementer the Xamarin.Forms INavigation through Init.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations
{
    public interface IFormsNavigationAware
    {
        void Init(INavigation navigation);
    }
}
