/*
 * XAML converter that turns a comma-separated list of AccessibleTrait names into one combined
 * flags value.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Utils.Accessibility
{
    [TypeConversion(typeof(AccessibleTrait))]
    public class AccessibleTraitTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (value != null)
            {
                value = value.Trim();

                // Each piece is parsed separately and ORed into the result. For example, two valid
                // names combine both flags.
                var pieces = value.Split(',');

                var result = AccessibleTrait.None;
                for (int i = 0; i < pieces.Length; i++)
                {
                    if (Enum.TryParse(pieces[i], out AccessibleTrait resultOfItem))
                    {
                        result |= resultOfItem;
                    }
                    else
                    {
                        // A single unknown piece fails the whole conversion, and the message
                        // quotes the trimmed input.
                        throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(AccessibleTrait)}");
                    }
                }

                return result;
            }

            // Null input is rejected rather than converted to None.
            throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(AccessibleTrait)}");
        }
    }
}
