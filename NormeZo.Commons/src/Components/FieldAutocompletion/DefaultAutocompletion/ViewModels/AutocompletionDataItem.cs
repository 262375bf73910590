/*
 * Defines a text-only suggestion row with a fixed text color, usable as an ISuggestion and as a
 * native list view data item. Every instance has an empty Id and a Type of -1.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Commons.Components.FieldAutocompletion.DefaultAutocompletion.ViewModels
{
    public class AutocompletionDataItem : ISuggestion, ZaltevanNativeListView.IZaltevanNativeListViewDataItem
    {
        public string Text
        {
            get; private set;
        }

        public Color TextColor
        {
            get; private set;
        }
      

        public AutocompletionDataItem(string itemName)
        {
            Text = itemName;
            TextColor = Color.FromHex("#7C7C7C");

        }

        public string Id =>
            string.Empty;

        public int Type => -1;
    }
}
