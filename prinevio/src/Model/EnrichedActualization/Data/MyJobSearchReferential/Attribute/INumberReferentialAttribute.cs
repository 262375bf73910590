/*
 * Number attribute description that carries only a Label beyond the base.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface INumberReferentialAttribute : IReferentialAttribute
    {
        string Label { get; }
    }
}
