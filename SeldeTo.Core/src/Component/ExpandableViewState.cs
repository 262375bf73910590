namespace SeldeTo.Core.Component
{
    /// <summary>
    /// Two in-progress states each lead to a settled one: Expanding to Expanded, Collapsing to
    /// Collapsed.
    /// </summary>
    public enum ExpandableViewState
    {
        /// <summary>
        /// Est en cours d'expansion.
        /// </summary>
        Expanding,

        /// <summary>
        /// Est totalement étandue.
        /// </summary>
        Expanded,

        /// <summary>
        /// Est en cours de réduction.
        /// </summary>
        Collapsing,

        /// <summary>
        /// Est totalement réduite.
        /// </summary>
        Collapsed
    }
}
