/*
 * Builds a help page whose sections come from a resolved view model, which is initialised with the
 * user flag and month before its sections are read. Each section becomes a HelpSectionView
 * listening to Expanded, so opening one collapses the rest.
 */
using System;
using System.Linq;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help.Components;
using NormeZo.DI;
using NormeZo.UIComponents.Views.Layouts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DacMyActivitiesHelpPage : SeldeTo.Core.Component.Navigation.Page.PeContentPage, IPageWithNavigationBar
	{
		public DacMyActivitiesHelpPage(bool isUserIS, DateTime actualizationMonth) : base(DependencyResolver.Current.Resolve<DacMyActivitiesHelpViewModel>())
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);

			Vm.Init(isUserIS, actualizationMonth);

			foreach (var helpSection in Vm.HelpSections)
			{
				var helpSectionView = new HelpSectionView(helpSection);

				// The handler receives the section's inner expandable view as sender, not the
				// HelpSectionView itself.
				helpSectionView.Expanded += OnExpandHelpView;

				HelpSectionsView.Children.Add(helpSectionView);
			}
		}

		public SeldeTo.Core.Component.NavigationBar GetNavigationBar()
		{
			return MyNavigationBar;
		}

		public void OnExpandHelpView(object sender, EventArgs args)
		{
			// A sender of any other type throws InvalidCastException here.
			var expandHelpView = (InternalExpandableContentView)sender;

			// OfType skips any children of the stack that are not help sections.
			var views = HelpSectionsView.Children.OfType<HelpSectionView>();

			foreach (var helpSectionView in views)
				if (!expandHelpView.Equals(helpSectionView.InternalContentView))
				{
					helpSectionView.Collapse(true);
				}
		}

		DacMyActivitiesHelpViewModel Vm => base.Vm<DacMyActivitiesHelpViewModel>();
	}
}
