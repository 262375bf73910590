/*
 * Accessibility traits as bit flags that combine with |, for example Button | Selected is 5.
 * Values are converted through AccessibleTraitTypeConverter.
 */
using System;
using System.ComponentModel;

namespace NormeZo.UIComponents.Utils.Accessibility
{
    [TypeConverter(typeof(AccessibleTraitTypeConverter))]
    [Flags]
    public enum AccessibleTrait
    {
        None = 0,
        Button = 1,
        Link = 2,
        Selected = 4,
        NotEnabled = 8,
        Header = 16,
        IsImagedButton = 32,
        StaticText = 64
    };
}
