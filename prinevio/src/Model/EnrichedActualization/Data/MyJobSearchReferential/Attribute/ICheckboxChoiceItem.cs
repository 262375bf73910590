/*
 * One selectable checkbox option, pairing a Code with a Label.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface ICheckboxChoiceItem
    {
        string Code { get; }

        string Label { get; }
    }
}
