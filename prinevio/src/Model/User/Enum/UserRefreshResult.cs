/*
 * Refresh outcomes; NOT_INITIALIZED is zero, so an untouched value reads as not initialized.
 */
namespace prinevio.Sources.Model.User.Enum
{
    public enum UserRefreshResult
    {
        NOT_INITIALIZED,

        OK,

        ERROR,

        UNMANAGED_USER_TYPE
    }
}
