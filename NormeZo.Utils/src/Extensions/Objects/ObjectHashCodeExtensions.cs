/*
 * Combines field hash codes with a multiply-and-add scheme that starts at 17 and multiplies by 23,
 * counting null fields as 0.
 */
namespace NormeZo.Utils.Extensions.Objects
{
    public static class ObjectHashCodeExtensions
    {
        public static int GetGoodHashCode(this object obj, params object[] fields)
        {
            if (fields == null)
                return obj.GetHashCode();

            unchecked {
                var hash = 17;
                foreach (var f in fields)
                {
                    // Overflow wraps inside unchecked; e.g. fields 1 and null give (17*23+1)*23 =
                    // 9016.
                    hash = hash * 23 + (f?.GetHashCode() ?? 0);
                }
                return hash;
            }
        }
    }
}
