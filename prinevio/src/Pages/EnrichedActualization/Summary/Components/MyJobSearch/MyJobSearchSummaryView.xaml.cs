/*
 * Builds the XAML content, then resolves its view model from the dependency resolver and attaches
 * it as the binding context of that content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch
{
	public partial class MyJobSearchSummaryView : ContentView
	{
		public MyJobSearchSummaryView()
		{
			InitializeComponent();
            // Must follow InitializeComponent, because Vm writes to Content, which the XAML only
            // creates there.
            Vm = DependencyResolver.Current.Resolve<MyJobSearchSummaryViewModel>();
		}

        /// <summary>
        /// The view model lives on Content's BindingContext, not the view's own, and the getter
        /// casts whatever is stored there back.
        /// </summary>
        private MyJobSearchSummaryViewModel Vm
        {
            get => (MyJobSearchSummaryViewModel)Content.BindingContext;
            set => Content.BindingContext = value;
        }
	}
}
