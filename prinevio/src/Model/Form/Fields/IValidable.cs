/*
 * Contract for anything that validates itself and exposes a validity flag and an error message.
 */
namespace prinevio.Sources.Model.Form.Fields
{
    public interface IValidable
    {
        bool IsValid { get; }
        string ErrorMessage { get; set; }

        void ClearErrorMessage();
        void Validate();

        void CopyFrom(IValidable source);
    }
}
