/*
 * Shows two attachment views in a carousel and keeps a two-button tab bar, each item's IsSelected
 * flag and the view model's LastTab in step with the carousel selection. The constructor resolves
 * and initializes the view model, builds the XAML, then wires the tab commands and the selection
 * handler, which disposal later detaches.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components;
using NormeZo.DI;
using NormeZo.Utils.Commands;
using NormeZo.Commons.Components;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DacConfirmationAttachmentPage : PeContentPage
	{
		public DacConfirmationAttachmentPage() : base(DependencyResolver.Current.Resolve<DacConfirmationAttachmentViewModel>())
		{
			Vm.Init();

			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			// The left tab selects the first item and the right tab the second, so Vm.Data needs
			// at least two entries.
			Tabs.LeftCommand = new ExclusiveCommand(() => MyCarousel.SelectedItem = Vm.Data[0]);
			Tabs.RightCommand = new ExclusiveCommand(() => MyCarousel.SelectedItem = Vm.Data[1]);

			MyCarousel.ItemSelected += HandleCarouselItemSelected;
		}

		void HandleCarouselItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// A selection that is not a carousel data item casts to null, giving -1, so every item
			// is deselected below.
			int index = Vm.Data.IndexOf(MyCarousel.SelectedItem as DacConfirmationAttachmentCarouselData);
			Tabs.Update(index);

			for(var i = 0; i < Vm.Data.Count; i++)
			{
				// With index 1, item 0 gets false and item 1 true.
				Vm.Data[i].IsSelected = i == index;
			}

			// Any index other than 0, including -1 when the selection is not found, is stored as
			// POST.
			Vm.LastTab = index == 0 ? DacJustificatoryTab.APP : DacJustificatoryTab.POST;
		}

		public override void RemoveListenersOnDispose()
		{
			// Unhooks the handler so the carousel stops calling into a disposed page.
			MyCarousel.ItemSelected -= HandleCarouselItemSelected;

			base.RemoveListenersOnDispose();
		}

		public DacConfirmationAttachmentViewModel Vm => Vm<DacConfirmationAttachmentViewModel>();

		public override bool OnAndroidBackButtonPressed()
		{
			// An open action view is closed first and the back press is consumed instead of
			// navigating away.
			if (Vm.HasActionViews)
			{
				Vm.ActionViewCloseCommand.Execute(null);
				return true;
			}

			return base.OnAndroidBackButtonPressed();
		}
	}
}
