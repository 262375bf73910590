/*
 * Adds a typed, settable value to the IValidable contract.
 */
namespace prinevio.Sources.Model.Form.Fields
{
    public interface IValidableField<T> : IValidable
    {
        T Value { get; set; }
    }
}
