/*
 * Declares a single Clone method that returns the copy as object.
 */
namespace prinevio.Sources.Model.Form.Fields
{
    public interface ICloneable
    {
        object Clone();
    }
}
