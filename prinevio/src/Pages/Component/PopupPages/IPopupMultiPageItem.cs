/*
 * Notifies an item of a multi-page popup when it appears or disappears.
 */
using prinevio.Sources.Services.Logging;
using NormeZo.LoggerFacade;
using NormeZo.DI.Autofac;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.PopupPages
{
    public interface IPopupMultiPageItem
    {
        void OnItemAppearing();
        void OnItemDisappearing();
    }
}
