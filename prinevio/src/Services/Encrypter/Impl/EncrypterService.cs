/*
 * Scrambles a string by shifting each character's bits left by a position-dependent amount;
 * Decrypt shifts right by the same amounts.
 */
namespace prinevio.Sources.Services.Encrypter.Impl
{
    public class EncrypterService : IEncrypterService
    {
        public EncrypterService()
        {
        }

        public string Encrypt(string data)
        {
            var dataToCharArray = data.ToCharArray();

            for (var i = 0; i < dataToCharArray.Length; i++)
            {
                var shift = ShiftBit(i);
                // The char cast keeps 16 bits, so a round trip restores a character only when its
                // top shift bits are zero, as for ASCII.
                dataToCharArray[i] = (char)(dataToCharArray[i] << shift);
            }

            return new string(dataToCharArray);
        }

        public string Decrypt(string data)
        {
            var dataToCharArray = data.ToCharArray();

            for (var i = 0; i < dataToCharArray.Length; i++)
            {
                var shift = ShiftBit(i);
                dataToCharArray[i] = (char)(dataToCharArray[i] >> shift);
            }

            return new string(dataToCharArray);
        }

        private int ShiftBit(int i)
        {
            // Cycles 1, 4, 2, 0, 3 for positions 0 to 4, then repeats.
            return (i * 3 + 1) % 5;
        }
    }
}
