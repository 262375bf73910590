/*
 * A horizontal bar with no spacing: a back image button, then an entry that fills the remaining
 * width. The entry's TextChanged and Completed events are raised again with the bar itself as
 * sender, so subscribers never see the inner entry. FieldText, FieldPlaceholder,
 * FieldCursorPosition and IsSuggestionEnabled are plain properties that read and write the entry
 * directly. They are not bindable, so changes the user makes are not pushed anywhere; read them or
 * listen to TextChanged.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Autocompletion
{
    /// <summary>
    /// Search field of the autocompletion view: a back button running BackCommand next to the text
    /// entry, whose text changes and completion it reports.
    /// </summary>
    public class AutocompletionSearchBar : StackLayout
    {
        private readonly ImageButton _backButton;
        private readonly Entry _field;

        public AutocompletionSearchBar()
        {
            Orientation = StackOrientation.Horizontal;
            Spacing = 0;

            // Hidden until a back command is given.
            _backButton = new ImageButton { IsVisible = false };
            _field = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };
            // The null-conditional call means typing raises nothing when no handler is subscribed.
            // The original event arguments, with old and new text, are passed on unchanged.
            _field.TextChanged += (sender, e) => TextChanged?.Invoke(this, e);
            _field.Completed += (sender, e) => Completed?.Invoke(this, e);

            Children.Add(_backButton);
            Children.Add(_field);
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler Completed;

        public string FieldText
        {
            get { return _field.Text; }
            set { _field.Text = value; }
        }

        public string FieldPlaceholder
        {
            get { return _field.Placeholder; }
            set { _field.Placeholder = value; }
        }

        public int FieldCursorPosition
        {
            get { return _field.CursorPosition; }
            // Reads and writes the entry's cursor index directly, without checking it against the
            // current text length.
            set { _field.CursorPosition = value; }
        }

        public bool IsSuggestionEnabled
        {
            get { return _field.IsTextPredictionEnabled; }
            set { _field.IsTextPredictionEnabled = value; }
        }

        /// <summary>
        /// Caps the bar width; a negative value removes the cap.
        /// </summary>
        public double MaxContentWidthRequest
        {
            get { return WidthRequest; }
            // The value is stored as the bar's own WidthRequest, so reading it returns whatever
            // was last set.
            set { WidthRequest = value; }
        }

        public ICommand BackCommand
        {
            get { return _backButton.Command; }
            set
            {
                _backButton.Command = value;
                // Setting null hides the button again. The entry, set to fill and expand, then
                // takes the whole width.
                _backButton.IsVisible = value != null;
            }
        }

        /// <summary>
        /// Focusing the entry is how callers open the search for typing; RequestUnfocus ends it.
        /// </summary>
        public void RequestFocus()
        {
            _field.Focus();
        }

        public void RequestUnfocus()
        {
            _field.Unfocus();
        }
    }
}
