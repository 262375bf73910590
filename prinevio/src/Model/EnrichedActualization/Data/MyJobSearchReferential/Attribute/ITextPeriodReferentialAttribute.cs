/*
 * Text-with-period attribute description: a label, a placeholder and a settable IsPeriodRequired
 * flag.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface ITextPeriodReferentialAttribute : IReferentialAttribute
    {
        string Label { get; }

        string Placeholder { get; }

        bool IsPeriodRequired { get; set; }
    }
}
