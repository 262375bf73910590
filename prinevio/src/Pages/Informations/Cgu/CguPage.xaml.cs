/*
 * Shows the terms of use with the navigation bar hidden, and while visible asks the terms
 * component to update whenever the page size changes.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Constants.UIConstants;

namespace prinevio.Sources.Pages.Informations.Cgu
{
	/// <summary>
	/// Page showing the terms of use
	/// </summary> 
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CguPage : PeContentPage
	{
		/// <summary>
		/// The view model must already be registered with the current resolver when the page is
		/// built.
		/// </summary>
		public CguPage() : base(DependencyResolver.Current.Resolve<CguViewModel>())
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Paired with the removal on disappearing, so repeated appearances never stack
			// duplicate handlers.
			SizeChanged += HandleSizeChanged;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			SizeChanged -= HandleSizeChanged;
		}

		private void HandleSizeChanged(object sender, System.EventArgs e)
		{
			// Runs on every size change while the page is shown.
			PeCguComponent.ForceUpdate();
		}
	}
}
