using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Login.Valteren.Event
{
    /// <summary>
    /// Event of the account choice page.
    /// </summary>
    public interface IAccountChoiceEvent : IEvent<AccountChoiceExitActionType>
    {
    }
}
