/*
 * A reusable view that builds its layout from its XAML at construction and hands callers the inner
 * label to configure.
 */
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacAttributeLabel : ContentView
    {
        public DacAttributeLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the live label from the layout, so changes made through it show up in the view
        /// itself.
        /// </summary>
        public Label Label { get { return AttributeLabel; } }
    }
}
