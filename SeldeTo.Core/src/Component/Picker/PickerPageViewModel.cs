/*
 * Declares callback signatures for a picker page's go-back and item-selection events.
 */
namespace SeldeTo.Core.Component.Picker
{
    using System;

    public delegate void PePickerPageOnGoBackHandler(PePickerPageViewModel sender);

    public delegate void PePickerPageOnSelectHandler(PePickerPageViewModel sender, Object item);
}
