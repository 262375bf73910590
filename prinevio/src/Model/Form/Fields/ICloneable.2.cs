/*
 * Same name and shape as System.ICloneable; IFormModel selects this one by writing
 * Fields.ICloneable.
 */
namespace prinevio.Sources.Model.Form.Fields
{
    public interface ICloneable
    {
        object Clone();
    }
}
