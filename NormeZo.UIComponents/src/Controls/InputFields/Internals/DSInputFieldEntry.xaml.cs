/*
 * Entry used as input content: it holds the accessible placeholder that DSInputField sets and puts
 * the cursor after its text on focus.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    class DSInputFieldEntry : Entry, IDSInputFieldContent
    {
        #region [ Properties ]

        public string AccessiblePlaceholder { get; set; }

        #endregion

        #region [ Constructors ]

        public DSInputFieldEntry()
        {
            Focused += OnFocused;
        }

        #endregion

        #region [ Event methods ]

        void OnFocused(object sender, FocusEventArgs e)
        {
            // Null text counts as length 0.
            CursorPosition = Text?.Length ?? 0;
        }

        #endregion
    }
}
