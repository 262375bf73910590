using Xamarin.Forms;

namespace prinevio.Sources.Pages.Mail.List
{
    /// <summary> Vue afichée lorsqu'il n'y a pas de mail à afficher dans la liste. </summary>
    /// <inherited-doc />
    public partial class EmptyMailView : AbsoluteLayout
    {
        /// <summary> Instancie une view avec les styles appliqués. </summary>
        public EmptyMailView()
        {
        	// Builds the children declared in the XAML; without it the view stays empty.
        	InitializeComponent();
        }
    }
}
