/*
 * A StackLayout defined in XAML; its constructor only loads that markup.
 */
using NormeZo.Commons.Components;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Components
{

    public partial class CompensationNotConnected: StackLayout
    {
		
        public CompensationNotConnected()
		{
            // Builds the child views declared in the paired XAML file.
            InitializeComponent();
		}
    }
}
