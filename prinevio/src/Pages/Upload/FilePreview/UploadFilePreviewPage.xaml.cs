/*
 * Shows a swipeable preview of a list of upload files, with previous and next buttons and an
 * "n/total" counter. The constructor loads the files and current file into the view model, and
 * carousel selection changes drive UpdateItemNumber, which reads the current position from the
 * carousel's selected item. The buttons move by setting Vm.File rather than touching the carousel.
 * The carousel height is recomputed on every size change, and the selection handler is detached in
 * RemoveListenersOnDispose.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Views.Layouts;
using NormeZo.Utils.Collections;
using SeldeTo.GED;
using System.Collections.Generic;
using SeldeTo.Core.Component.Navigation.Page;
using System;
using SeldeTo.Core.Localization;
using NormeZo.Commons.Components;
using NormeZo.CrossDevice;
using NormeZo.Utils.Commands;
using NormeZo.DI;

namespace prinevio.Sources.Pages.Upload.FilePreview
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadFilePreviewPage : PeContentPage
    {
        public UploadFilePreviewPage(IList<IUploadableFile> files, IUploadableFile file) : base(DependencyResolver.Current.Resolve<UploadFilePreviewViewModel>())
        {
            // The list is copied, and both values are assigned before InitializeComponent so they
            // are in place when the XAML is built.
            Vm.Files = new ObservableList<IUploadableFile>(files);
            Vm.File = file;

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Vm.Files != null)
            {
                // Until the carousel has a selected item, ItemPosition reads as 0, so the counter
                // starts at "1/total".
                UpdateItemNumber();
            }

            CarouselFiles.ItemSelected += HandleOnCarouselItemSelected;

            GoToPreviousFileButton.Command = new ExclusiveCommand(() =>
            {
                // Math.Max clamps at the first file, so at position 0 the target stays 0.
                var newFilePosition = Math.Max(0, ItemPosition - 1);

                if (Vm.Files != null && Vm.Files.Count - 1 >= newFilePosition)
                {
                    Vm.File = Vm.Files[newFilePosition];
                }
            });

            GoToNextFileButton.Command = new ExclusiveCommand(() =>
            {
                if (Vm.Files != null)
                {
                    // Math.Min clamps at the last file, so with 3 files at position 2 the target
                    // stays 2.
                    var newFilePosition = Math.Min(Vm.Files.Count - 1, ItemPosition + 1);

                    if (Vm.Files.Count - 1 >= newFilePosition)
                    {
                        Vm.File = Vm.Files[newFilePosition];
                    }
                }
            });

            SizeChanged += (sender, e) =>
            {
                CarouselFiles.HeightRequest = CarouselHeight;
            };
        }

        private void UpdateItemNumber()
        {
            if (Vm.Files != null)
            {
                ItemNumberLabel.Text = $"{ItemPosition + 1}/{Vm.Files.Count}";

                if (ItemPosition == 0)
                {
                    GoToPreviousFileButton.IsVisible = false;
                }
                else
                {
                    GoToPreviousFileButton.IsVisible = true;
                }

                // With a single file, both this and the previous-button check hide their buttons.
                if (ItemPosition + 1 == Vm.Files.Count)
                {
                    GoToNextFileButton.IsVisible = false;
                }
                else
                {
                    GoToNextFileButton.IsVisible = true;
                }
            }
        }

        private int ItemPosition
        {
            get
            {
                // If the selected item is not in Files, IndexOf gives -1 and the counter shows
                // "0/total".
                if (Vm.Files != null && CarouselFiles.SelectedItem is IUploadableFile)
                {
                    return Vm.Files.IndexOf(CarouselFiles.SelectedItem as IUploadableFile);
                }
                return 0;
            }
        }

        private void HandleOnCarouselItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            UpdateItemNumber();
            // The layout is forced again so the content reflects the new counter text and button
            // visibility.
            ContentLayout.ForceLayout();
        }

        public override void RemoveListenersOnDispose()
        {
            CarouselFiles.ItemSelected -= HandleOnCarouselItemSelected;
            base.RemoveListenersOnDispose();
        }

        public double CarouselHeight
        {
            // Whatever height the page has left after the navigation bar, top screen inset,
            // vertical padding, one spacing gap and the counter label.
            get { return Height - UIConstants.NAVIGATION_BAR_HEIGHT - CrossDeviceService.ScreenArea.GetScreenAreaInsets().Top - ContentLayout.Padding.Top 
                                                                    - ContentLayout.Padding.Bottom - ContentLayout.Spacing * 1 - ItemNumberLabel.Height; }
        }

        public UploadFilePreviewViewModel Vm => Vm<UploadFilePreviewViewModel>();

        public override bool OnAndroidBackButtonPressed()
        {
            // Open action views are closed first, and the press is consumed so the page stays
            // open.
            if (Vm.HasActionViews)
            {
                Vm.ActionViewCloseCommand.Execute(null);
                return true;
            }
            return base.OnAndroidBackButtonPressed();
        }
    }
}
