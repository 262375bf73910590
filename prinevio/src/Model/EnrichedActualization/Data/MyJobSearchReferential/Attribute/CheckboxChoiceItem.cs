/*
 * Immutable pair of a code and a display label for one checkbox choice.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public class CheckboxChoiceItem : ICheckboxChoiceItem
    {
        public string Code { get; }
        public string Label { get; }

        public CheckboxChoiceItem(string code, string label)
        {
            Code = code;
            Label = label;
        }
    }
}
