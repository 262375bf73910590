/*
 * Answer choices for a confidence question, with implicit integer values counting from zero in
 * this order.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data
{
    public enum ConfidenceLevel
    {
        /// <summary>
        /// Default null value
        /// </summary>
        Unknown,

        Highest,

        High,

        Average,

        Low,

        NotAtAll,

        DoNotWishToAnswer
    }
}
