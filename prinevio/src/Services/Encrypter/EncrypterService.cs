/*
 * Reversibly scrambles strings by shifting each character's bits left by an amount that depends on
 * its position, and shifts them right by the same amount to undo it. Decrypt restores a character
 * only if the bits shifted out of its 16 bits were zero; at a shift of 4, for example, that means
 * characters below 0x1000.
 */
namespace prinevio.Sources.Services.Encrypter
{
    public class EncrypterService : IEncrypterService
    {
        public string Encrypt(string data)
        {
            char[] chars = data.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int charShiftBit = ShiftBit(i);
                chars[i] = (char)(chars[i] << charShiftBit);
            }

            return new string(chars);
        }

        public string Decrypt(string data)
        {
            char[] chars = data.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int charShiftBit = ShiftBit(i);
                chars[i] = (char)(chars[i] >> charShiftBit);
            }

            return new string(chars);
        }

        private int ShiftBit(int i)
        {
            // Gives a shift that cycles every five positions: i = 0, 1, 2, 3, 4 yields 1, 4, 2, 0,
            // 3, then repeats from i = 5.
            return (i * 3 + 1) % 5;
        }
    }
}
