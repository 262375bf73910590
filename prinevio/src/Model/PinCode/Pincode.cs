/*
 * Value object for a four-character PIN, validated on construction and compared by its code.
 */
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.PinCode
{
    public class Pincode
    {
        public string Code { get; private set; }

        public Pincode(string code)
        {
            Check(code);
            Code = code;
        }

        void Check(string code)
        {
            // Only the length is checked, so any four characters pass, not just digits. For
            // example, "12a4" is accepted and "123" throws.
            if (code == null || code.Length != 4)
            {
                throw new ArgumentException("Invalid code. A code must be not null and 4-char length");
            }
        }

        public override bool Equals(object obj)
        {
            // Equality compares only Code, and the hash below is computed from that same field.
            return obj is Pincode pincode && Code.Equals(pincode.Code);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Code);
        }
    }
}
