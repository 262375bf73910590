/*
 * Copies every entry of target into source. The first key already present in source throws
 * KeyAlreadyDefinedException with that key as its message, and entries copied before it stay in
 * source.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Extensions.ResourceDictionaries
{
    public static class ResourceDictionaryExtension
    {
        public static void MergeWith(this ResourceDictionary source, ResourceDictionary target)
        {
            foreach (var key in target)
            {
                var keyAsString = key.Key;
                if (source.ContainsKey(keyAsString))
                {
                    throw new KeyAlreadyDefinedException(keyAsString);
                }
                else
                {
                    source.Add(keyAsString, key.Value);
                }
            }
        }
    }
}
