namespace NormeZo.Commons.Components.Scrollable
{
    /// <summary>
    /// What moves a scrolled view: nothing, the user's finger, or the fling after it.
    /// </summary>
    public enum FormScrollState
    {
        Idle,
        TouchScroll,
        Fling,
    }
}
