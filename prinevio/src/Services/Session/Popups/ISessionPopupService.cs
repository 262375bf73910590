using System.Threading.Tasks;

namespace prinevio.Sources.Services.Session.Popups
{
    /// <summary>
    /// Possible choices in the Valteren disconnection popup.
    /// </summary>
    public enum ValterenDisconnectPopupResult
    {
        ERASE,
        DISCONNECT,
        CANCEL
    }
    
    public interface ISessionPopupService{
        Task<bool> ShowValterenDisconnectDuringChangeUserPopup();
        Task<ValterenDisconnectPopupResult> ShowValterenDisconnectionPopup();
    }
}
