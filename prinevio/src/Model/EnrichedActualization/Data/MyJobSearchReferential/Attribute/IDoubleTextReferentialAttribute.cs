/*
 * Describes a two-field text attribute, giving each field its own label and placeholder.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface IDoubleTextReferentialAttribute : IReferentialAttribute
    {
        string Label1 { get; }

        string Placeholder1 { get; }

        string Label2 { get; }

        string Placeholder2 { get; }
    }
}
