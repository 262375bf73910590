/*
 * Defines a read-only suggestion row with text, a fixed text color and a visible icon. It can act
 * both as an ISuggestion and as a native list view data item.
 */
using System;
using NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.ViewModels;
using Xamarin.Forms;

namespace NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.ViewModels
{
    public class AutocompletionWithIconDataItem : ISuggestion, ZaltevanNativeListView.IZaltevanNativeListViewDataItem
    {
        public string Text
        {
            get; private set;
        }

        public Color TextColor
        {
            get; private set;
        }

        public bool IconIsVisible
        {
            get; private set;
        }

        public ImageSource IconSource
        {
            get; private set;
        }

        public AutocompletionWithIconDataItem(string itemName, string itemSource)
        {
            Text = itemName;
            TextColor = Color.FromHex("#7C7C7C");
            IconIsVisible = true;
            // The string is converted through the implicit string-to-ImageSource conversion of
            // Xamarin.Forms.
            IconSource = itemSource;

        }

        /// <summary>
        /// Every instance reports an empty Id and a Type of -1.
        /// </summary>
        public string Id =>
            string.Empty;

        public int Type => -1;
    }
}
