/*
 * Single text attribute description holding a label and a placeholder.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface ITextReferentialAttribute : IReferentialAttribute
    {
        string Label { get; }

        string Placeholder { get; }
    }
}
