/*
 * Keeps a two-tab header, a carousel of attachment data from the resolved view model, and the view
 * model's LastTab in step. Each tab command selects Data[0] or Data[1] in the carousel, and the
 * carousel's selection handler maps the chosen item back to an index to update the tabs and record
 * LastTab. Vm.Init runs before InitializeComponent, and the handler is detached on dispose.
 */
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Utils.Commands;
using NormeZo.DI;
using SeldeTo.Core.Component.Navigation.Page;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateConfirmationAttachmentPage : PeContentPage
    {
        public StatusUpdateConfirmationAttachmentPage() : base(DependencyResolver.Current.Resolve<StatusUpdateConfirmationAttachmentViewModel>())
        {
            Vm.Init();
            InitializeComponent();
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            // Both tab commands index Data directly, so Data needs at least two entries.
            Tabs.LeftCommand = new ExclusiveCommand(() => { MyCarousel.SelectedItem = Vm.Data[0]; });
            Tabs.RightCommand = new ExclusiveCommand(() => { MyCarousel.SelectedItem = Vm.Data[1]; });
            MyCarousel.ItemSelected += HandleCarouselItemSelected;
        }

        void HandleCarouselItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var index = Vm.Data.IndexOf(MyCarousel.SelectedItem as StatusUpdateConfirmationAttachmentCarouselData);
            Tabs.Update(index);
            // Any index other than 0, including -1 for an item not found in Data, records tab
            // value 1.
            Vm.LastTab = (StatusUpdateJustificatoryTab) (index == 0 ? 0 : 1);
        }

        public override void RemoveListenersOnDispose()
        {
            MyCarousel.ItemSelected -= HandleCarouselItemSelected;
            base.RemoveListenersOnDispose();
        }

        public StatusUpdateConfirmationAttachmentViewModel Vm => Vm<StatusUpdateConfirmationAttachmentViewModel>();
        public override bool OnAndroidBackButtonPressed()
        {
            // Returning true while action views are open closes them and keeps the page instead of
            // navigating back.
            if (Vm.HasActionViews)
            {
                Vm.ActionViewCloseCommand.Execute(null);
                return true;
            }
            return base.OnAndroidBackButtonPressed();
        }
    }
}
