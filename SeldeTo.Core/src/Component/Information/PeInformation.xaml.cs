using Xamarin.Forms;

namespace SeldeTo.Core.Component.Information
{
	/// <summary>
	/// Composant d'affichage des messages d'information et de message en cas d'erreurs
	/// </summary>
	public partial class PeInformation : StackLayout
	{
		public PeInformation()
		{
            // Assigns the Topview and Scrollview fields from the XAML; until it runs, both
            // accessors return null.
            InitializeComponent();
		}

        /// <summary>
        /// Accesseur à la stacklayout contenant le corps du composant
        /// </summary>
        public StackLayout TopView {
            get {
                return Topview;
            }
        }

        /// <summary>
        /// Accesseur au scrollview contenant le corps du composant
        /// </summary>
        public ScrollView ScrollView
        {
            get
            {
                // A ScrollView holds a single Content, so setting it replaces the whole body.
                return Scrollview;
            }
        }
	}
}
