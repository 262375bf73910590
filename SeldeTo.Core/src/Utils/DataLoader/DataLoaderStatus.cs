/*
 * Lists the states of a data loader. WaitingForLoading is 0, so it is the default state.
 */
namespace SeldeTo.Core.Utils.DataLoader
{
    public enum DataLoaderStatus
    {
        WaitingForLoading = 0,
        Loading,
        Succeed,
        Failed,
        Canceled
    }
}
