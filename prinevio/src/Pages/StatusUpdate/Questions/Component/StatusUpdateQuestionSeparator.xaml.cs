/*
 * A Xamarin.Forms content view whose visuals come entirely from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Questions.Component
{
    public partial class StatusUpdateQuestionSeparator : ContentView
    {
        public StatusUpdateQuestionSeparator()
        {
            // Loads the XAML-declared children; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
