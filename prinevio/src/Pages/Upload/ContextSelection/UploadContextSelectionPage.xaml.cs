/*
 * Shows the upload context selection screen, backed by a view model taken from the dependency
 * resolver. The tap handlers keep two radio buttons from both staying selected. A link label's
 * height is measured again each time the scroll content changes size. Appearing and disappearing
 * events are passed on to the loading view.
 */
using System;
using prinevio.Sources.Pages.Component;
using RadioButton = prinevio.Sources.Pages.Component.RadioButton;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.ContextSelection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadContextSelectionPage : PeContentPage
    {
        public UploadContextSelectionPage() : base(DependencyResolver.Current.Resolve<UploadContextSelectionViewModel>())
        {
            // The view model is initialized before InitializeComponent builds the XAML, and
            // UpdateScreen runs only after the XAML exists.
            Vm.Init();

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            Vm.UpdateScreen();

            ActuSituationChangeButton.onItemTapped += ActuSituationChangeButton_OnItemTapped;
            AllocationButton.onItemTapped += AllocationButton_OnItemTapped;

            ScrollViewContent.SizeChanged += HandleOnSizeChanged;
        }

        private void ActuSituationChangeButton_OnItemTapped(RadioButton obj)
        {
            // Tapping one button calls ChangeButtonState on the other only when the other is
            // selected, so at most one of the pair stays selected.
            if (AllocationButton.IsSelected)
            {
                AllocationButton.ChangeButtonState();
            }
        }

        private void AllocationButton_OnItemTapped(RadioButton obj)
        {
            if (ActuSituationChangeButton.IsSelected)
            {
                ActuSituationChangeButton.ChangeButtonState();
            }
        }

        private void HandleOnSizeChanged(object sender, System.EventArgs e)
        {
            SubTitleLink.Text = Vm.GoToWebsiteForOtherContext;
            // The plain text is measured against the link layout's width to fix a height, and then
            // the formatted text from linkConverter replaces it under that height.
            var sizeRequest = SubTitleLink.Measure( LinkLayout.Width, Height, MeasureFlags.None);
            SubTitleLink.HeightRequest = sizeRequest.Request.Height;
            SubTitleLink.Text = null;
            SubTitleLink.FormattedText = (FormattedString) linkConverter.Convert(Vm.GoToWebsiteForOtherContext, null, null, null);
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // Removes the size handler that the constructor attached.
            ScrollViewContent.SizeChanged -= HandleOnSizeChanged;
        }

        public UploadContextSelectionViewModel Vm => base.Vm<UploadContextSelectionViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }
    }
}
