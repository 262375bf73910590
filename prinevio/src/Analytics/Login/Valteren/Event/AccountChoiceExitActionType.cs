/*
 * Account choice screen exits: back, confirm the account, or change it.
 */
namespace prinevio.Sources.Analytics.Login.Valteren.Event
{
    public enum AccountChoiceExitActionType
    {
        Back,
        ConfirmAccount,
        ChangeAccount
    }
}
