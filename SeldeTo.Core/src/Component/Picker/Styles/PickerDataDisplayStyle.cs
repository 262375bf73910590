/*
 * Defines bit flags that combine the picker's display options.
 */
namespace SeldeTo.Core.Component.Picker.Styles
{
    using System;

    /// <summary>
    /// Each value is a distinct power of two, so for example WithSections | WithSideIndex equals 3.
    /// </summary>
    [Flags]
    public enum PickerDataDisplayStyle
    {
        None = 0,
        WithSections = 1,
        WithSideIndex = 1 << 1,
        WithHiddenFirstSection = 1 << 2,
    }
}
