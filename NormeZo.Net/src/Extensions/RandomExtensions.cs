/*
 * Builds a random string of the requested length. Each character is drawn independently, with
 * repeats allowed, from the character set using the supplied Random.
 */
using System;
using System.Linq;

namespace NormeZo.Net.Extensions
{
    public static class RandomExtensions
    {
        public static string NextString(this Random random, int length, string characterSet = "abcdefghijklmnopqrstuvwxyz0123456789")
        {
            // A length of zero yields an empty string.
            return new string(Enumerable.Repeat(characterSet, length)
                                        .Select(s => s[random.Next(s.Length)])
                                        .ToArray());
        }
    }
}
