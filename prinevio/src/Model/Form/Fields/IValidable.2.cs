/*
 * Validation contract; IFormModel declares matching IsValid and Validate members without deriving
 * from it.
 */
namespace prinevio.Sources.Model.Form.Fields
{
    public interface IValidable
    {
        bool IsValid { get; }

        void Validate();
        void ValidateIfInvalid();
    }
}
