/*
 * Builds ActionTag values and page names from a hierarchical label. A Tags instance is created
 * only through the static Name overloads, which join up to three chapters and a label with ::. Its
 * methods then return that name paired with a chosen ActionTagType, or the bare name for page
 * tagging.
 */
using System;
using System.Linq;
using System.Text;
using ILogger = NormeZo.LoggerFacade.ILogger;
using Log = NormeZo.LoggerFacade.Log;

namespace SeldeTo.Analytics.Providers.AtInternet
{
    public class Tags
    {
        private const string SEPARATOR = "::";

        private readonly string _name;

        private Tags (string name)
        {
            _name = name;
        }
        /// <summary>
        /// Click maps to ActionTagType.Action; each call returns a new tag that is equal by value
        /// to earlier ones.
        /// </summary>
        public ActionTag Click()
        {
            return new ActionTag(_name, ActionTagType.Action);
        }

        public ActionTag Download()
        {
            return new ActionTag(_name, ActionTagType.Download);
        }

        public ActionTag Exit()
        {
            return new ActionTag(_name, ActionTagType.Exit);
        }

        public ActionTag Navigation()
        {
            return new ActionTag(_name, ActionTagType.Navigation);
        }

        public ActionTag None()
        {
            return new ActionTag(_name, ActionTagType.None);
        }

        [Obsolete("Is for web -> use Navigation instead")]
        public ActionTag Flash()
        {
            return new ActionTag(_name, ActionTagType.Flash);
        }

        public string Page(){
            return _name;
        }

        public static Tags Name(string label)
        {
            return new Tags(label);
        }

        public static Tags Name(string chapter1, string label)
        {
            var  builder =  new StringBuilder();
            // Example: Name("shop", "cart") gives shop::cart, and Name(null, "cart") gives ::cart,
            // since chapters pass through AsString.
            builder.Append(AsString(chapter1)).Append(SEPARATOR).Append(label);
            return new Tags(builder.ToString());
        }

        public static Tags Name(string chapter1, string chapter2, string label)
        {
            var  builder =  new StringBuilder();
            builder.Append(AsString(chapter1)).Append(SEPARATOR).Append(AsString(chapter2)).Append(SEPARATOR).Append(label);
            return new Tags(builder.ToString());
        }

        public static Tags Name (string chapter1, string chapter2, string chapter3, string label)
        {
            var  builder =  new StringBuilder();
            builder.Append(AsString(chapter1)).Append(SEPARATOR).Append(AsString(chapter2))
                .Append(SEPARATOR).Append(AsString(chapter3)).Append(SEPARATOR).Append(label);
            return new Tags(builder.ToString());
        }

        /// <summary>
        /// Only chapters go through here; a null label is appended by StringBuilder as nothing,
        /// which gives the same result.
        /// </summary>
        private static string AsString(string NullableString)
        {
            if (NullableString == null)
                return "";
            return NullableString;
        }
    }
}
