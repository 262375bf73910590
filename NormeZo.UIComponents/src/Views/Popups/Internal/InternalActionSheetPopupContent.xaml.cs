/*
 * Code-behind for the action sheet content: it builds the XAML, initializes the title cell and
 * exposes the controls stack and the title cell to the popup code.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Views.Popups.Internal
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class InternalActionSheetPopupContent : NormeZo.UIComponents.Views.ContentViews.UIContentView
    {
        internal InternalActionSheetPopupContent ()
        {
            InitializeComponent ();
            titleCell.Initialize ();

            // On Android only, an empty tap recognizer with no command or handler is attached to
            // the whole view.
            if (Device.RuntimePlatform == "Android")
                GestureRecognizers.Add (new TapGestureRecognizer ());
        }

        internal IList<View> Controls => controlsLayout.Children;

        public StackLayout ControlsLayout => controlsLayout;

        public ActionSheetTitleCell TitleCell => titleCell;
    }
}
