/*
 * Login outcome: success, technical failure, or rejected login.
 */
namespace SeldeTo.Core.Enum {
    public enum LoginStateEnum {
        LOGIN_OK,
        TECHNICAL_ERROR,
        LOGIN_ERROR
    }
}
