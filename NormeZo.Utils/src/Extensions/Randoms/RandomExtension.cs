/*
 * NextString draws length characters uniformly from characterSet using the given Random. NextGuid
 * ignores random and returns a new Guid string.
 */
using System;
using System.Linq;

namespace NormeZo.Utils.Extensions.Randoms
{
    public static class RandomExtension
    {
        public static string NextString(this Random random, int length, string characterSet = "abcdefghijklmnopqrstuvwxyz0123456789")
        {
            // A negative length throws from Enumerable.Repeat, and an empty characterSet throws on
            // the index when length is positive.
            return new string(
                Enumerable.Repeat(characterSet, length)
                          .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        public static string NextGuid(this Random random)
        {
            return Guid.NewGuid().ToString();
        }
    }
}
