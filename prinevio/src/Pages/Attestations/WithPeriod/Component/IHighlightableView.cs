/*
 * Contract for a view that reports highlight changes through a bool event.
 */
using System;

namespace prinevio.Sources.Pages.Attestations.WithPeriod.Component
{
    public interface IHighlightableView
    {
        event Action<bool> HighligthChanged;
    }
}
