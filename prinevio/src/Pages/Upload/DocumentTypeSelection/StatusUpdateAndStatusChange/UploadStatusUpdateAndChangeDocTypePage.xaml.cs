/*
 * Shows a document-type upload screen whose view model is resolved from the dependency container,
 * prepared before the XAML loads and refreshed once the page exists. Each time the scroll content
 * changes size, the subtitle link is re-measured and re-rendered as formatted text. The size
 * handler is detached on dispose, and appearing and disappearing are passed on to the loading
 * view.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.Converters;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using System;
using NormeZo.DI;
using NormeZo.Forms.Extras.Behaviors;
using NormeZo.Forms.Extras.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange
{
    public partial class UploadStatusUpdateAndChangeDocTypePage : PeContentPage
    {
        public UploadStatusUpdateAndChangeDocTypePage() : base(DependencyResolver.Current.Resolve<UploadStatusUpdateAndChangeDocTypeViewModel>())
        {
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            Vm.UpdateScreen();
            ScrollViewContent.SizeChanged += HandleOnSizeChanged;
        }

        private void HandleOnSizeChanged(object sender, EventArgs e)
        {
            if (Vm != null)
            {
                SubTitleLink.Text = Vm.UploadStatusUpdateAndChangeDocTypeSubTitleLink;
                // The plain text is measured against the link layout's current width, so the
                // label's height fits the wrapped text before it is swapped for the formatted
                // version.
                SizeRequest request = SubTitleLink.Measure(LinkLayout.Width, Height);
                SubTitleLink.HeightRequest = request.Request.Height;
                // Text is cleared before assigning FormattedText so that only the converted string
                // is shown.
                SubTitleLink.Text = null;
                SubTitleLink.FormattedText = (FormattedString)linkConverter.Convert(Vm.UploadStatusUpdateAndChangeDocTypeSubTitleLink, null, null, null);
            }
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // Unsubscribing keeps the handler from running after the page is disposed.
            ScrollViewContent.SizeChanged -= HandleOnSizeChanged;
        }

        public UploadStatusUpdateAndChangeDocTypeViewModel Vm => Vm<UploadStatusUpdateAndChangeDocTypeViewModel>();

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
