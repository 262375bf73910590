/*
 * Option sets for a clear button's visibility and a keyboard return key.
 */
namespace SeldeTo.Core.Component.Enum {
    public enum ClearButtonMode {
        ALWAYS,
        NEVER,
        WHILE_EDITING,
        UNLESS_EDITING
    }

    public enum ReturnKeyType {
        SEARCH,
        DONE
    }
}
