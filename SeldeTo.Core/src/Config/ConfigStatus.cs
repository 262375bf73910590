/*
 * Configuration status: not yet initialized, unavailable, or ready.
 */
namespace SeldeTo.Core.Config {
    public enum ConfigStatus {
        NOT_INITIALIZED,
        UNAVAILABLE,
        OK
    }
}
