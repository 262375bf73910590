using System;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Calcul d'un HashCode à partir d'une liste de champs.
    /// </summary>
    public static class ObjectHashCodeExtensions
    {
        /// <summary>
        /// Combine les HashCodes des champs (fields), un champ nul comptant pour 0.
        /// </summary>
        /// <returns>Renvoi le HashCode combiné, ou celui de l'objet si aucun champ n'est fourni.</returns>
        public static int GetGoodHashCode(this object obj, params object[] fields)
        {
            // A null array only arises when null is passed explicitly; calling with no fields
            // gives an empty array, which returns 17, not the object's own hash.
            if (fields == null)
            {
                return obj.GetHashCode();
            }
            else
            {
                // Overflow wraps silently here, so long field lists never throw.
                unchecked
                {
                    var value = 17;

                    foreach (var field in fields)
                    {
                        // Multiplying before adding makes the result depend on field order: fields
                        // (1, 2) give (17*23+1)*23+2 = 9018, fields (2, 1) give 9040.
                        value *= 23;
                        value += field != null ? field.GetHashCode() : 0;
                    }

                    return value;
                }
            }
        }
    }
}
