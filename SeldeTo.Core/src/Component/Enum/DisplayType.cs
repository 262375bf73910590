/*
 * Lists display modes: normal, transparent status bar or hidden status bar.
 */
namespace SeldeTo.Core.Component.Enum
{
    using System;

    public enum DisplayType
    {
        NORMAL,
        TRANSPARENT_STATUS_BAR,
        HIDDEN_STATUS_BAR,
    }
}
