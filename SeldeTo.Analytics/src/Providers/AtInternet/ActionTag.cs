/*
 * Immutable pair of an action name and its ActionTagType, compared by value, so two tags built
 * separately from the same name and type are equal.
 */
using System;

namespace SeldeTo.Analytics.Providers.AtInternet
{

    public class ActionTag
    {
        public static readonly ActionTag Default = new ActionTag("", ActionTagType.None);
        
        public string Name { get; private set; }
        public ActionTagType Type { get; private set; }

        public ActionTag(string name, ActionTagType type)
        {
            Name = name;
            Type = type;
        }

        public static bool operator==(ActionTag left, ActionTag right)
        {
            // The static object.Equals handles null on either side before it calls the override,
            // so two null tags compare equal.
            return Equals(left, right);
        }

        public static bool operator!=(ActionTag left, ActionTag right)
        {
            return !Equals(left, right);
        }

        public override bool Equals(object obj)
        {
            var tag = obj as ActionTag;
            if (ReferenceEquals(tag, null))
                return false;
            return this.Name == tag.Name && this.Type == tag.Type;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 0;
                // Mixes the name hash and then the type hash, matching the two fields that Equals
                // compares.
                hashCode = (hashCode * 397) ^ Name.GetHashCode();
                hashCode = (hashCode * 397) ^ Type.GetHashCode();
                return hashCode;
            }
        }
        
        public override string ToString(){
            return $"[ActionTag: Name={Name}, Type={Type}]";
        }
    }
}
