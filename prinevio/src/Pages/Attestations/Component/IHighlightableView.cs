/*
 * Lets a view announce highlight changes, passing the new highlighted state.
 */
using System;

namespace prinevio.Sources.Pages.Attestations.Component
{
    public interface IHighlightableView
    {
        event Action<bool> HighligthChanged;
    }
}
