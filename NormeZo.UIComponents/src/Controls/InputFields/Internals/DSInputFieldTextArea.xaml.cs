/*
 * Editor subclass for multi-line text that adds only an IsVerticalScrollBarVisible flag, true by
 * default.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    class DSInputFieldTextArea : Editor
    {
        #region [ Properties ]

        public bool IsVerticalScrollBarVisible { get; set; } = true;

        #endregion

        #region [ Constructors ]

        public DSInputFieldTextArea()
        {

        }

        #endregion
    }
}
