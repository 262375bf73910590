namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Segmented button that may have no segment selected.
    /// </summary>
    public class ZaltevanSegmentedButtonWithEmptyState : ZaltevanSegmentedButton
    {
        public ZaltevanSegmentedButtonWithEmptyState() : base(true)
        {
        }
    }
}
