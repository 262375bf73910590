/*
 * A suggestions page gets its view model from the dependency resolver, builds its XAML view, then
 * passes the requested suggestion count to the view model.
 */
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;

namespace prinevio.Sources.Pages.Suggestions
{
    public partial class SuggestionsPage : PeContentPage
    {
        public SuggestionsViewModel Vm => Vm<SuggestionsViewModel>();

        public SuggestionsPage(int nbSuggestions) : base(DependencyResolver.Current.Resolve<SuggestionsViewModel>())
        {
            InitializeComponent();

            // The view model is initialized only after the view has been built.
            Vm.Init(nbSuggestions);
        }
    }
}
