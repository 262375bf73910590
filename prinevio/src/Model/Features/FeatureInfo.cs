namespace prinevio.Sources.Model.Features
{
    /// <summary>
    /// Metadata associated with an exclusive feature
    /// </summary>
    public class FeatureInfo
    {
        /// <summary>
        /// The title to display in the feature unavailable screen
        /// </summary>
        public readonly string Title;
        /// <summary>
        /// Whether this feature has a protected flow; nothing else in this file defines what that
        /// means.
        /// </summary>
        public readonly bool HasProtectedFlow;

        public FeatureInfo(string title, bool hasProtectedFlow)
        {
            Title = title;
            HasProtectedFlow = hasProtectedFlow;
        }
    }
}
