/*
 * Derives both the section title and the side-index title from the first character of an item's
 * text: that character upper-cased, or # when it is numeric. Both go through the same two virtual
 * methods, so the two titles are equal.
 */
using System;

namespace SeldeTo.Core.Component.Picker.ListView.Index
{
    public class PickerDataAlphabeticalIndexer : IPickerDataIndexer
    {
        private const string NUMERIC_VALUES_SECTION = "#";

        private readonly Func<object, string> _objectToStringConverter;

        public PickerDataAlphabeticalIndexer(Func<object, string> objectToStringConverter)
        {
            _objectToStringConverter = objectToStringConverter;
        }

        public string SectionTitleForItem(object item)
        {
            return SectionTitleForString(ItemToString(item));
        }

        public string SideIndexSectionTitleForItem(object item)
        {
            return SectionTitleForString(ItemToString(item));
        }

        public virtual string SectionTitleForString(string item)
        {
            if (string.IsNullOrEmpty(item))
            {
                // Null or empty text gives a null title, and the grouped provider then adds no
                // side-index entry for that section.
                return null;
            }

            char firstChar = item[0];
            // For "apple" this gives "A", for "3 pears" it gives "#"; ToUpper uses the current
            // culture.
            return char.IsNumber(firstChar) ? NUMERIC_VALUES_SECTION : char.ToUpper(firstChar).ToString();
        }

        public virtual string ItemToString(object item)
        {
            return _objectToStringConverter != null ? _objectToStringConverter(item) : (item == null ? string.Empty : item.ToString());
        }
    }
}
