/*
 * Displays a fixed XAML-defined layout, compiled at build time; the class adds no properties or
 * behaviour.
 */
using SeldeTo.Core.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoAllocationView : StackLayout
    {
        public NoAllocationView() => InitializeComponent();
    }
}
